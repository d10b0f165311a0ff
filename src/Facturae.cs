/*
 * Describes Facturae 3.2 invoice XML as plain classes for XmlSerializer, from the root with its
 * file header and parties down to invoice lines and payment installments. Field declaration order
 * is the element order written and expected, so reordering fields changes the XML. Null references
 * and null arrays are left out, while value-type fields are always written unless a paired
 * XxxSpecified flag is false. The object Item fields pick their element name from the runtime type
 * of the value, and enums are written as their XmlEnum text or, without one, as the member name.
 */
using System;
using System.Xml.Serialization;

namespace UtilNET
{
  // Facturae 3.2 e-invoice schema (http://www.facturae.es/Facturae/2009/v3.2/Facturae) for XmlSerializer:
  // only the elements ClassFacturae writes and reads, in schema order. Only the root is in the namespace
  // (XmlType "" keeps every child element unqualified, as in the schema); choices are the "Item" members.
  [XmlRoot(Namespace = NS, IsNullable = false), XmlType(Namespace = "")]
  public class Facturae
  {
    /// <summary>
    /// Used by both the root attribute and the prefix declaration below, so the namespace is
    /// spelled only once.
    /// </summary>
    public const string NS = "http://www.facturae.es/Facturae/2009/v3.2/Facturae";
    /// <summary>
    /// The fe prefix is declared for the namespace, so the root is written as fe:Facturae and the
    /// unqualified children carry no prefix.
    /// </summary>
    [XmlNamespaceDeclarations] public XmlSerializerNamespaces Xmlns = new XmlSerializerNamespaces(new[] { new System.Xml.XmlQualifiedName("fe", NS) });
    public FileHeaderType FileHeader;
    public PartiesType Parties;
    /// <summary>
    /// Written as an Invoices element wrapping one Invoice element per entry; a null array drops
    /// the whole Invoices element.
    /// </summary>
    [XmlArrayItem("Invoice", IsNullable = false)] public InvoiceType[] Invoices;
  }

  /// <summary>
  /// The three enum fields are value types and are always written, so a freshly created header
  /// writes 3.2 and the first member of ModalityType and of InvoiceIssuerTypeType.
  /// </summary>
  public class FileHeaderType
  {
    public SchemaVersionType SchemaVersion;
    public ModalityType Modality;
    public InvoiceIssuerTypeType InvoiceIssuerType;
    public BatchType Batch;
  }

  public class BatchType
  {
    public string BatchIdentifier;
    public long InvoicesCount;
    public AmountType TotalInvoicesAmount;
    public AmountType TotalOutstandingAmount;
    public AmountType TotalExecutableAmount;
    public CurrencyCodeType InvoiceCurrencyCode;
  }

  public class AmountType
  {
    /// <summary>
    /// A value type, so a new AmountType writes a TotalAmount of 0 rather than leaving the element
    /// out.
    /// </summary>
    public double TotalAmount;
  }

  public class PartiesType
  {
    public BusinessType SellerParty;
    public BusinessType BuyerParty;
  }

  public class BusinessType
  {
    public TaxIdentificationType TaxIdentification;
    public string PartyIdentification;
    [XmlArrayItem("AdministrativeCentre", IsNullable = false)] public AdministrativeCentreType[] AdministrativeCentres;
    /// <summary>
    /// Only a LegalEntityType or an IndividualType may be stored here: the value's type chooses
    /// between the LegalEntity and Individual elements, and any other type makes serialization
    /// throw.
    /// </summary>
    [XmlElement("LegalEntity", typeof(LegalEntityType)), XmlElement("Individual", typeof(IndividualType))] public object Item;
  }

  public class TaxIdentificationType
  {
    public PersonTypeCodeType PersonTypeCode;
    public ResidenceTypeCodeType ResidenceTypeCode;
    public string TaxIdentificationNumber;
  }

  public class LegalEntityType
  {
    public string CorporateName;
    /// <summary>
    /// The address choice works the same way: an AddressType writes AddressInSpain and an
    /// OverseasAddressType writes OverseasAddress.
    /// </summary>
    [XmlElement("AddressInSpain", typeof(AddressType)), XmlElement("OverseasAddress", typeof(OverseasAddressType))] public object Item;
  }

  public class IndividualType
  {
    public string Name;
    public string FirstSurname;
    public string SecondSurname;
    [XmlElement("AddressInSpain", typeof(AddressType)), XmlElement("OverseasAddress", typeof(OverseasAddressType))] public object Item;
  }

  public class AddressType
  {
    public string Address;
    public string PostCode;
    public string Town;
    public string Province;
    /// <summary>
    /// Written as the CountryType member name, since CountryType has no XmlEnum attributes.
    /// </summary>
    public CountryType CountryCode;
  }

  public class OverseasAddressType
  {
    public string Address;
    public string PostCodeAndTown;
    public string Province;
    public CountryType CountryCode;
  }

  public class AdministrativeCentreType
  {
    public string CentreCode;
    public RoleTypeCodeType RoleTypeCode;
    /// <summary>
    /// XmlSerializer writes RoleTypeCode only while this flag is true and sets it when the element
    /// is read, so a centre left with the flag false has no role element even though the enum holds
    /// Item01.
    /// </summary>
    [XmlIgnore] public bool RoleTypeCodeSpecified;
    public string Name;
    [XmlElement("AddressInSpain", typeof(AddressType)), XmlElement("OverseasAddress", typeof(OverseasAddressType))] public object Item;
    public string CentreDescription;
  }

  public class InvoiceType
  {
    public InvoiceHeaderType InvoiceHeader;
    public InvoiceIssueDataType InvoiceIssueData;
    /// <summary>
    /// Both tax lists wrap their entries in elements named Tax; only the wrapper name, TaxesOutputs
    /// or TaxesWithheld, tells them apart.
    /// </summary>
    [XmlArrayItem("Tax", IsNullable = false)] public TaxOutputType[] TaxesOutputs;
    [XmlArrayItem("Tax", IsNullable = false)] public TaxType[] TaxesWithheld;
    public InvoiceTotalsType InvoiceTotals;
    /// <summary>
    /// The lines go in an Items wrapper as InvoiceLine elements, after the totals, as the field
    /// order dictates.
    /// </summary>
    [XmlArrayItem("InvoiceLine", IsNullable = false)] public InvoiceLineType[] Items;
    [XmlArrayItem("Installment", IsNullable = false)] public InstallmentType[] PaymentDetails;
  }

  public class InvoiceHeaderType
  {
    public string InvoiceNumber;
    public InvoiceDocumentTypeType InvoiceDocumentType;
    /// <summary>
    /// Left unset, this enum holds its first member and writes OO; Corrective, a reference, is
    /// omitted whenever it is null.
    /// </summary>
    public InvoiceClassType InvoiceClass;
    public CorrectiveType Corrective;
  }

  public class CorrectiveType
  {
    public string InvoiceNumber;
    public ReasonCodeType ReasonCode;
    public ReasonDescriptionType ReasonDescription;
    public PeriodDates TaxPeriod;
    public CorrectionMethodType CorrectionMethod;
    public CorrectionMethodDescriptionType CorrectionMethodDescription;
    public string AdditionalReasonDescription;
  }

  public class PeriodDates
  {
    /// <summary>
    /// The date data type writes only the day part of the DateTime, so any time of day is dropped
    /// on output and reads back as midnight.
    /// </summary>
    [XmlElement(DataType = "date")] public DateTime StartDate;
  }

  public class InvoiceIssueDataType
  {
    [XmlElement(DataType = "date")] public DateTime IssueDate;
    public CurrencyCodeType InvoiceCurrencyCode;
    public CurrencyCodeType TaxCurrencyCode;
    public LanguageCodeType LanguageName;
  }

  public class TaxType
  {
    public TaxTypeCodeType TaxTypeCode;
    /// <summary>
    /// The rate and the two amounts are written for every tax entry, 0 included.
    /// </summary>
    public double TaxRate;
    public AmountType TaxableBase;
    public AmountType TaxAmount;
  }

  /// <summary>
  /// Adds nothing to TaxType, so output taxes carry the same four elements as withheld taxes.
  /// </summary>
  public class TaxOutputType : TaxType { }

  // The line's Tax element is an anonymous extension of TaxOutputType in the schema.
  [XmlType(AnonymousType = true)]
  public class InvoiceLineTypeTax : TaxOutputType { }

  /// <summary>
  /// Apart from GeneralDiscounts and AmountsWithheld, every total is a double and always written,
  /// so an unset total appears as 0 in the XML.
  /// </summary>
  public class InvoiceTotalsType
  {
    public double TotalGrossAmount;
    [XmlArrayItem("Discount", IsNullable = false)] public DiscountType[] GeneralDiscounts;
    public double TotalGeneralDiscounts;
    public double TotalGeneralSurcharges;
    public double TotalGrossAmountBeforeTaxes;
    public double TotalTaxOutputs;
    public double TotalTaxesWithheld;
    public double InvoiceTotal;
    public double TotalOutstandingAmount;
    public AmountsWithheldType AmountsWithheld;
    public double TotalExecutableAmount;
  }

  public class DiscountType
  {
    public string DiscountReason;
    public double DiscountRate;
    /// <summary>
    /// When false, DiscountRate is left out and only the reason and amount are written; on reading
    /// it is set true if the rate element was present.
    /// </summary>
    [XmlIgnore] public bool DiscountRateSpecified;
    public double DiscountAmount;
  }

  public class AmountsWithheldType
  {
    public string WithholdingReason;
    public double WithholdingRate;
    /// <summary>
    /// Same pattern as DiscountRateSpecified: the rate is written only while this is true.
    /// </summary>
    [XmlIgnore] public bool WithholdingRateSpecified;
    public double WithholdingAmount;
  }

  public class InvoiceLineType
  {
    public string IssuerTransactionReference;
    public string ItemDescription;
    public double Quantity;
    public UnitOfMeasureType UnitOfMeasure;
    /// <summary>
    /// UnitOfMeasure is omitted while this is false, even though the enum then holds Item01.
    /// </summary>
    [XmlIgnore] public bool UnitOfMeasureSpecified;
    public double UnitPriceWithoutTax;
    public double TotalCost;
    [XmlArrayItem("Discount", IsNullable = false)] public DiscountType[] DiscountsAndRebates;
    public double GrossAmount;
    /// <summary>
    /// Within a line, withheld taxes precede output taxes, the reverse of InvoiceType; swapping
    /// these two fields would swap the written elements.
    /// </summary>
    [XmlArrayItem("Tax", IsNullable = false)] public TaxType[] TaxesWithheld;
    [XmlArrayItem("Tax", IsNullable = false)] public InvoiceLineTypeTax[] TaxesOutputs;
  }

  public class InstallmentType
  {
    /// <summary>
    /// Written as a date only, like the other date fields.
    /// </summary>
    [XmlElement(DataType = "date")] public DateTime InstallmentDueDate;
    public double InstallmentAmount;
    public PaymentMeansType PaymentMeans;
    public AccountType AccountToBeCredited;
  }

  public class AccountType
  {
    /// <summary>
    /// The account is written as an IBAN element holding this string, the only choice mapped.
    /// </summary>
    [XmlElement("IBAN")] public string Item;
  }

  /// <summary>
  /// XmlEnum maps the member to the text 3.2, which is not a valid identifier.
  /// </summary>
  public enum SchemaVersionType { [XmlEnum("3.2")] Item32 }
  public enum ModalityType { I }
  public enum InvoiceIssuerTypeType { EM, RE }
  public enum CurrencyCodeType { EUR }
  public enum LanguageCodeType { es }
  public enum PersonTypeCodeType { F, J }
  public enum ResidenceTypeCodeType { E, R, U }
  public enum InvoiceDocumentTypeType { FC }
  public enum InvoiceClassType { OO, CR }
  /// <summary>
  /// Only the code 04 can be written or read; any other code in a document makes deserialization
  /// fail.
  /// </summary>
  public enum PaymentMeansType { [XmlEnum("04")] Item04 }
  /// <summary>
  /// Item01 has the int value 0 and Item04 the value 1, so here the written code is not the number
  /// plus one.
  /// </summary>
  public enum TaxTypeCodeType { [XmlEnum("01")] Item01, [XmlEnum("04")] Item04 }
  public enum RoleTypeCodeType { [XmlEnum("01")] Item01, [XmlEnum("02")] Item02, [XmlEnum("03")] Item03, [XmlEnum("04")] Item04 }
  public enum CorrectionMethodType { [XmlEnum("01")] Item01, [XmlEnum("02")] Item02, [XmlEnum("03")] Item03, [XmlEnum("04")] Item04 }

  public enum CorrectionMethodDescriptionType
  {
    /// <summary>
    /// The XmlEnum text, accents and spaces included, is what goes in the XML; the member names are
    /// the same words stripped to identifiers.
    /// </summary>
    [XmlEnum("Rectificación íntegra")] Rectificacionintegra,
    [XmlEnum("Rectificación por diferencias")] Rectificacionpordiferencias,
    [XmlEnum("Rectificación por descuento por volumen de operaciones durante un periodo")] Rectificacionpordescuentoporvolumendeoperacionesduranteunperiodo,
    [XmlEnum("Autorizadas por la Agencia Tributaria")] AutorizadasporlaAgenciaTributaria,
  }

  // Get_Invoices_InvoiceHeader returns the position + 1, so the order is the schema's.
  public enum ReasonCodeType
  {
    /// <summary>
    /// The int values follow position: Item01 is 0 and Item16 is 15, but Item80 follows at 16, so
    /// position + 1 gives 17 for the code 80.
    /// </summary>
    [XmlEnum("01")] Item01, [XmlEnum("02")] Item02, [XmlEnum("03")] Item03, [XmlEnum("04")] Item04, [XmlEnum("05")] Item05,
    [XmlEnum("06")] Item06, [XmlEnum("07")] Item07, [XmlEnum("08")] Item08, [XmlEnum("09")] Item09, [XmlEnum("10")] Item10,
    [XmlEnum("11")] Item11, [XmlEnum("12")] Item12, [XmlEnum("13")] Item13, [XmlEnum("14")] Item14, [XmlEnum("15")] Item15,
    [XmlEnum("16")] Item16, [XmlEnum("80")] Item80, [XmlEnum("81")] Item81, [XmlEnum("82")] Item82, [XmlEnum("83")] Item83,
    [XmlEnum("84")] Item84, [XmlEnum("85")] Item85,
  }

  public enum ReasonDescriptionType
  {
    /// <summary>
    /// Written as the exact Spanish text; there are 22 members, the same count as ReasonCodeType.
    /// </summary>
    [XmlEnum("Número de la factura")] Numerodelafactura,
    [XmlEnum("Serie de la factura")] Seriedelafactura,
    [XmlEnum("Fecha expedición")] Fechaexpedicion,
    [XmlEnum("Nombre y apellidos/Razón Social-Emisor")] NombreyapellidosRazonSocialEmisor,
    [XmlEnum("Nombre y apellidos/Razón Social-Receptor")] NombreyapellidosRazonSocialReceptor,
    [XmlEnum("Identificación fiscal Emisor/obligado")] IdentificacionfiscalEmisorobligado,
    [XmlEnum("Identificación fiscal Receptor")] IdentificacionfiscalReceptor,
    [XmlEnum("Domicilio Emisor/Obligado")] DomicilioEmisorObligado,
    [XmlEnum("Domicilio Receptor")] DomicilioReceptor,
    [XmlEnum("Detalle Operación")] DetalleOperacion,
    [XmlEnum("Porcentaje impositivo a aplicar")] Porcentajeimpositivoaaplicar,
    [XmlEnum("Cuota tributaria a aplicar")] Cuotatributariaaaplicar,
    [XmlEnum("Fecha/Periodo a aplicar")] FechaPeriodoaaplicar,
    [XmlEnum("Clase de factura")] Clasedefactura,
    [XmlEnum("Literales legales")] Literaleslegales,
    [XmlEnum("Base imponible")] Baseimponible,
    [XmlEnum("Cálculo de cuotas repercutidas")] Calculodecuotasrepercutidas,
    [XmlEnum("Cálculo de cuotas retenidas")] Calculodecuotasretenidas,
    [XmlEnum("Base imponible modificada por devolución de envases / embalajes")] Baseimponiblemodificadapordevoluciondeenvasesembalajes,
    [XmlEnum("Base imponible modificada por descuentos y bonificaciones")] Baseimponiblemodificadapordescuentosybonificaciones,
    [XmlEnum("Base imponible modificada por resolución firme, judicial o administrativa")] Baseimponiblemodificadaporresolucionfirmejudicialoadministrativa,
    [XmlEnum("Base imponible modificada cuotas repercutidas no satisfechas. Auto de declaración de concurso")] BaseimponiblemodificadacuotasrepercutidasnosatisfechasAutodedeclaraciondeconcurso,
  }

  public enum UnitOfMeasureType
  {
    /// <summary>
    /// Each member's int value is its code minus one, for example Item05 is 4 and Item35 is 34.
    /// </summary>
    [XmlEnum("01")] Item01, [XmlEnum("02")] Item02, [XmlEnum("03")] Item03, [XmlEnum("04")] Item04, [XmlEnum("05")] Item05,
    [XmlEnum("06")] Item06, [XmlEnum("07")] Item07, [XmlEnum("08")] Item08, [XmlEnum("09")] Item09, [XmlEnum("10")] Item10,
    [XmlEnum("11")] Item11, [XmlEnum("12")] Item12, [XmlEnum("13")] Item13, [XmlEnum("14")] Item14, [XmlEnum("15")] Item15,
    [XmlEnum("16")] Item16, [XmlEnum("17")] Item17, [XmlEnum("18")] Item18, [XmlEnum("19")] Item19, [XmlEnum("20")] Item20,
    [XmlEnum("21")] Item21, [XmlEnum("22")] Item22, [XmlEnum("23")] Item23, [XmlEnum("24")] Item24, [XmlEnum("25")] Item25,
    [XmlEnum("26")] Item26, [XmlEnum("27")] Item27, [XmlEnum("28")] Item28, [XmlEnum("29")] Item29, [XmlEnum("30")] Item30,
    [XmlEnum("31")] Item31, [XmlEnum("32")] Item32, [XmlEnum("33")] Item33, [XmlEnum("34")] Item34, [XmlEnum("35")] Item35,
  }

  // Set_Partis and Get_Partis cast the country to and from int (ESP = 191), so all codes stay in schema order.
  public enum CountryType
  {
    /// <summary>
    /// Written as the three-letter name itself; AFG has the value 0, and adding or removing a
    /// member shifts every later value, ESP included.
    /// </summary>
    AFG, ALB, DZA, ASM, AND, AGO, AIA, ATG, ARG, ARM, ABW, AUS, AUT, AZE, BHS, BHR, BGD, BRB, BLR, BEL, BLZ, BEN, BMU, BTN,
    BOL, BIH, BWA, BRA, BRN, BGR, BFA, BDI, KHM, CMR, CAN, CPV, CYM, CAF, TCD, CHL, CHN, COD, COL, COM, COG, COK, CRI, CIV,
    HRV, CUB, CYP, CZE, DNK, DJI, DMA, DOM, ECU, EGY, SLV, GNQ, ERI, EST, ETH, FLK, FRO, FJI, FIN, FRA, GUF, PYF, GAB, GMB,
    GEO, GGY, DEU, GHA, GIB, GRC, GRL, GRD, GLP, GUM, GTM, GIN, GNB, GUY, HTI, HND, HKG, HUN, ISL, IND, IDN, IMN, IRN, IRQ,
    IRL, ISR, ITA, JAM, JEY, JPN, JOR, KAZ, KEN, KIR, PRK, KOR, KWT, KGZ, LAO, LVA, LBN, LSO, LBR, LBY, LIE, LTU, LUX, MAC,
    MKD, MDG, MWI, MYS, MDV, MLI, MLT, MHL, MTQ, MRT, MUS, MYT, MEX, FSM, MDA, MCO, MNE, MNG, MSR, MAR, MOZ, MMR, NAM, NRU,
    NPL, NLD, ANT, NCL, NZL, NIC, NER, NGA, NIU, NFK, MNP, NOR, OMN, PAK, PLW, PAN, PNG, PRY, PSE, PER, PHL, PCN, POL, PRT,
    PRI, QAT, REU, ROU, RUS, RWA, KNA, LCA, VCT, WSM, SMR, STP, SAU, SEN, SRB, SYC, SLE, SGP, SVK, SVN, SLB, SOM, ZAF, ESP,
    LKA, SHN, SPM, SDN, SUR, SJM, SWZ, SWE, CHE, SYR, TWN, TJK, TZA, THA, TGO, TKL, TON, TTO, TUN, TUR, TKM, TLS, TCA, TUV,
    UGA, UKR, ARE, GBR, USA, URY, UZB, VUT, VAT, VEN, VNM, VGB, VIR, WLF, ESH, YEM, ZAR, ZMB, ZWE,
  }
}
