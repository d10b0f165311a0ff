/*
 * Builds, saves, loads and reads back one electronic invoice tree (Facturae and its generated
 * types) at a time, holding every node in static fields that all instances share. A caller starts
 * with Set_FileHeader, which clears the state and creates the root. Set_Partis,
 * Set_Invoices_InvoiceHeader and the other Set_ methods then fill in the parties, header, taxes,
 * totals, discounts, lines and payments, and each returns 0 when the node it hangs from is
 * missing. SaveFacturaXML writes the root to a file with XmlSerializer, and GetFacturaXML reads a
 * file back into that root. The Get_ methods copy values out into ref parameters and derive
 * percentages where only amounts are stored; the int methods return 1 on success and 0 otherwise,
 * and exceptions go to MessageError.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;

namespace UtilNET
{
  /// <summary>
  /// All state lives in static fields, so every instance of this class works on the same single
  /// document, and a second instance starting a new header replaces whatever the first was
  /// building.
  /// </summary>
  public class ClassFacturae
  {
    /// <summary>
    /// Root of the document being built or loaded. It is null until Set_FileHeader or GetFacturaXML
    /// assigns it, and every Set_ and Get_ method returns 0 while it is null.
    /// </summary>
    static Facturae factE = null;
    /// <summary>
    /// Parties, SellerParty, BuyerParty and Invoice point at nodes inside factE so later calls can
    /// reach them without walking the tree. Set_BuyerParty_AdministrativeCentre works only after
    /// Set_Partis has set BuyerParty.
    /// </summary>
    static PartiesType Parties = null;
    static BusinessType SellerParty = null;
    static BusinessType BuyerParty = null;
    static InvoiceType Invoice = null;
    /// <summary>
    /// Tax through PaymentDetailsLine alias 100-slot arrays stored in the tree. Each stays null
    /// until the first Set_ call for its list allocates that list, so it also serves as an "already
    /// allocated" flag.
    /// </summary>
    static TaxOutputType[] Tax = null;
    static TaxType[] TaxWithheld = null;
    static DiscountType[] Discounts = null;
    static InvoiceLineType[] InvoiceLines = null;
    /// <summary>
    /// The line most recently created by Set_Invoices_InvoiceLine or visited by a Get_ method; the
    /// line-level discount and tax setters attach to it.
    /// </summary>
    static InvoiceLineType InvoiceLine = null;
    /// <summary>
    /// Per-line list flags, cleared each time a new line is started so the next line gets its own
    /// arrays.
    /// </summary>
    static DiscountType[] DiscountsLine = null;
    static InvoiceLineTypeTax[] TaxesLine = null;
    static TaxType[] TaxesLineWithheld = null;
    static AdministrativeCentreType[] AdministrativeCentre = null;
    static InstallmentType[] PaymentDetailsLine = null;


    // Cabecera
    public int Set_FileHeader(string InvoiceIssuerType, string NumFact, double TotalAmount, double Retencion)
    {
      int ret = 0;

      try
      {
        // Clearing the aliases starts a fresh document. Without this, the list setters would keep
        // writing into arrays that belong to the previous document's tree.
        factE = null;
        Parties = null;
        SellerParty = null;
        BuyerParty = null;
        Invoice = null;
        Tax = null;
        TaxWithheld = null;
        Discounts = null;
        InvoiceLines = null;
        InvoiceLine = null;
        DiscountsLine = null;
        TaxesLine = null;
        AdministrativeCentre = null;
        PaymentDetailsLine = null;

        if (factE == null)
          factE = new Facturae();

        // The header fixes schema version Item32, modality I, a batch of exactly one invoice and
        // EUR as the batch currency.
        factE.FileHeader = new FileHeaderType();
        factE.FileHeader.SchemaVersion = SchemaVersionType.Item32;
        factE.FileHeader.Modality = ModalityType.I;
        // Only the exact string "EM" selects EM. Any other value, including lowercase "em" or
        // null, yields RE.
        factE.FileHeader.InvoiceIssuerType = InvoiceIssuerType == "EM" ? InvoiceIssuerTypeType.EM : InvoiceIssuerTypeType.RE;

        factE.FileHeader.Batch = new BatchType();
        factE.FileHeader.Batch.BatchIdentifier = NumFact;
        factE.FileHeader.Batch.InvoicesCount = 1;
        factE.FileHeader.Batch.TotalInvoicesAmount = new AmountType();
        factE.FileHeader.Batch.TotalInvoicesAmount.TotalAmount = TotalAmount;
        factE.FileHeader.Batch.TotalOutstandingAmount = new AmountType();
        factE.FileHeader.Batch.TotalOutstandingAmount.TotalAmount = TotalAmount;
        factE.FileHeader.Batch.TotalExecutableAmount = new AmountType();
        // The executable amount is the total minus the withholding. For example, TotalAmount 121
        // and Retencion 15 give 106, while the invoices amount and the outstanding amount both
        // stay 121.
        factE.FileHeader.Batch.TotalExecutableAmount.TotalAmount = TotalAmount - Retencion;
        factE.FileHeader.Batch.InvoiceCurrencyCode = CurrencyCodeType.EUR;

        ret = 1;
      }
      catch (System.Exception ex)
      {
        // On any exception a message box titled FileHeader is shown and the method returns 0,
        // possibly leaving factE partly built.
        MessageError(ex, true, "FileHeader");
      }

      return ret;
    }


    // Partis
    public int Set_Partis(bool IsEmisor, string Codigo, string PersonTypeCode, string ResidenceTypeCode, string TaxIdentificationNumber, string CorporateName, string FirstSurname, string SecondSurname, string Address, string PostCode, string Town, string Province, int CountryCode)
    {
      int ret = 0;

      try
      {
        // An empty postcode becomes "00000" so the address always carries one. This runs before
        // the factE check, so it happens even when the method then returns 0.
        if (PostCode.Length == 0)
          PostCode = "00000";

        if (factE == null)
          return 0;
        // The Parties node is created once per document, so the seller and buyer calls share it.
        if (Parties == null)
          Parties = factE.Parties = new PartiesType();

        BusinessType Businessx = null;

        // Calling again for the same side replaces that party with a new, empty BusinessType.
        if (IsEmisor)
        {
          SellerParty = Parties.SellerParty = new BusinessType();
          Businessx = SellerParty;
        }
        else
        {
          BuyerParty = Parties.BuyerParty = new BusinessType();
          Businessx = BuyerParty;
        }

        // PartyIdentification is written only for a non-empty code; otherwise it stays absent from
        // the output.
        if (Codigo.Length > 0)
          Businessx.PartyIdentification = Codigo;

        Businessx.TaxIdentification = new TaxIdentificationType();
        // Only "F" means an individual. Any other code, including an empty one, is stored as J.
        Businessx.TaxIdentification.PersonTypeCode = PersonTypeCode == "F" ? PersonTypeCodeType.F : PersonTypeCodeType.J;
        // Residence maps "E" to E, "R" to R and anything else to U. Get_Partis later reports these
        // as 2, 0 and 1.
        Businessx.TaxIdentification.ResidenceTypeCode = ResidenceTypeCode == "E" ? ResidenceTypeCodeType.E : ResidenceTypeCode == "R" ? ResidenceTypeCodeType.R : ResidenceTypeCodeType.U;
        Businessx.TaxIdentification.TaxIdentificationNumber = TaxIdentificationNumber;

        // Individuals keep CorporateName in the Name field next to the two surnames. Both branches
        // pass the name through Util.SetLengthString with 40.
        if (PersonTypeCode == "F")
        {
          Businessx.Item = new IndividualType();
          IndividualType Items = (IndividualType)Businessx.Item;
          Items.Name = Util.SetLengthString(CorporateName, 40);
          Items.FirstSurname = FirstSurname;
          Items.SecondSurname = SecondSurname;

          // Only residence R gets the domestic AddressType, whose country is always ESP whatever
          // CountryCode says. E and U use OverseasAddressType instead.
          if (ResidenceTypeCode == "R")
          {
            Items.Item = new AddressType();
            AddressType ItemsAdde = (AddressType)Items.Item;
            ItemsAdde.Address = Address;
            ItemsAdde.PostCode = PostCode;
            ItemsAdde.Town = Town;
            ItemsAdde.Province = Province;
            ItemsAdde.CountryCode = CountryType.ESP;
          }
          else
          {
            Items.Item = new OverseasAddressType();
            OverseasAddressType ItemsAdde = (OverseasAddressType)Items.Item;
            ItemsAdde.Address = Address;
            // Postcode and town are joined with one space, so "28001" and "Madrid" become "28001
            // Madrid". Get_Partis splits this text back at fixed positions 5 and 6.
            ItemsAdde.PostCodeAndTown = PostCode + " " + Town;
            ItemsAdde.Province = Province;
            // CountryCode is cast straight to CountryType, so the caller must pass that enum's
            // integer value.
            ItemsAdde.CountryCode = (CountryType)CountryCode;
          }
        }
        else
        {
          // Legal entities keep only a corporate name, and the surname parameters are not written.
          Businessx.Item = new LegalEntityType();
          LegalEntityType Items = (LegalEntityType)Businessx.Item;
          Items.CorporateName = Util.SetLengthString(CorporateName, 40);

          // Same residence split as for individuals: R gets a domestic ESP address, and anything
          // else gets an overseas address with a joined postcode and town.
          if (ResidenceTypeCode == "R")
          {
            Items.Item = new AddressType();
            AddressType ItemsAdde = (AddressType)Items.Item;
            ItemsAdde.Address = Address;
            ItemsAdde.PostCode = PostCode;
            ItemsAdde.Town = Town;
            ItemsAdde.Province = Province;
            ItemsAdde.CountryCode = CountryType.ESP;
          }
          else
          {
            Items.Item = new OverseasAddressType();
            OverseasAddressType ItemsAdde = (OverseasAddressType)Items.Item;
            ItemsAdde.Address = Address;
            ItemsAdde.PostCodeAndTown = PostCode + " " + Town;
            ItemsAdde.Province = Province;
            ItemsAdde.CountryCode = (CountryType)CountryCode;
          }
        }

        ret = 1;
      }
      catch (System.Exception ex)
      {
        MessageError(ex, true, "Partis");
      }

      return ret;
    }


    // Invoices_InvoiceHeader
    public int Set_Invoices_InvoiceHeader(string InvoiceNumber, bool IsRectif, string InvoiceNumber_Rectif, string TaxPeriod_Rectif, int ReasonCode, int CorrectionMethod, string AdditionalReasonDescription)
    {
      int ret = 0;

      try
      {
        if (factE == null)
          return 0;

        // Each call replaces Invoices with a one-element array and re-points Invoice so the other
        // Set_Invoices_ methods write into it. Call it once after Set_FileHeader, because the list
        // flags used by the tax, discount and line setters are reset only by Set_FileHeader and
        // Set_Invoices_InvoiceLine.
        factE.Invoices = new InvoiceType[1];
        Invoice = factE.Invoices[0] = new InvoiceType();

        Invoice.InvoiceHeader = new InvoiceHeaderType();
        Invoice.InvoiceHeader.InvoiceNumber = InvoiceNumber;
        Invoice.InvoiceHeader.InvoiceDocumentType = InvoiceDocumentTypeType.FC;
        // IsRectif selects class CR and fills the Corrective block; otherwise the class is OO and
        // no Corrective block is written.
        Invoice.InvoiceHeader.InvoiceClass = IsRectif ? InvoiceClassType.CR : InvoiceClassType.OO;

        if (IsRectif)
        {
          Invoice.InvoiceHeader.Corrective = new CorrectiveType();

          Invoice.InvoiceHeader.Corrective.InvoiceNumber = InvoiceNumber_Rectif;
          // ReasonCode accepts 1 to 16 and 80 to 85, and each value sets the matching code with
          // its fixed description. Any other number leaves both at their defaults.
          switch (ReasonCode)
          {
            case 1:
              Invoice.InvoiceHeader.Corrective.ReasonCode = ReasonCodeType.Item01;
              Invoice.InvoiceHeader.Corrective.ReasonDescription = ReasonDescriptionType.Numerodelafactura;
              break;
            case 2:
              Invoice.InvoiceHeader.Corrective.ReasonCode = ReasonCodeType.Item02;
              Invoice.InvoiceHeader.Corrective.ReasonDescription = ReasonDescriptionType.Seriedelafactura;
              break;
            case 3:
              Invoice.InvoiceHeader.Corrective.ReasonCode = ReasonCodeType.Item03;
              Invoice.InvoiceHeader.Corrective.ReasonDescription = ReasonDescriptionType.Fechaexpedicion;
              break;
            case 4:
              Invoice.InvoiceHeader.Corrective.ReasonCode = ReasonCodeType.Item04;
              Invoice.InvoiceHeader.Corrective.ReasonDescription = ReasonDescriptionType.NombreyapellidosRazonSocialEmisor;
              break;
            case 5:
              Invoice.InvoiceHeader.Corrective.ReasonCode = ReasonCodeType.Item05;
              Invoice.InvoiceHeader.Corrective.ReasonDescription = ReasonDescriptionType.NombreyapellidosRazonSocialReceptor;
              break;
            case 6:
              Invoice.InvoiceHeader.Corrective.ReasonCode = ReasonCodeType.Item06;
              Invoice.InvoiceHeader.Corrective.ReasonDescription = ReasonDescriptionType.IdentificacionfiscalEmisorobligado;
              break;
            case 7:
              Invoice.InvoiceHeader.Corrective.ReasonCode = ReasonCodeType.Item07;
              Invoice.InvoiceHeader.Corrective.ReasonDescription = ReasonDescriptionType.IdentificacionfiscalReceptor;
              break;
            case 8:
              Invoice.InvoiceHeader.Corrective.ReasonCode = ReasonCodeType.Item08;
              Invoice.InvoiceHeader.Corrective.ReasonDescription = ReasonDescriptionType.DomicilioEmisorObligado;
              break;
            case 9:
              Invoice.InvoiceHeader.Corrective.ReasonCode = ReasonCodeType.Item09;
              Invoice.InvoiceHeader.Corrective.ReasonDescription = ReasonDescriptionType.DomicilioReceptor;
              break;
            case 10:
              Invoice.InvoiceHeader.Corrective.ReasonCode = ReasonCodeType.Item10;
              Invoice.InvoiceHeader.Corrective.ReasonDescription = ReasonDescriptionType.DetalleOperacion;
              break;
            case 11:
              Invoice.InvoiceHeader.Corrective.ReasonCode = ReasonCodeType.Item11;
              Invoice.InvoiceHeader.Corrective.ReasonDescription = ReasonDescriptionType.Porcentajeimpositivoaaplicar;
              break;
            case 12:
              Invoice.InvoiceHeader.Corrective.ReasonCode = ReasonCodeType.Item12;
              Invoice.InvoiceHeader.Corrective.ReasonDescription = ReasonDescriptionType.Cuotatributariaaaplicar;
              break;
            case 13:
              Invoice.InvoiceHeader.Corrective.ReasonCode = ReasonCodeType.Item13;
              Invoice.InvoiceHeader.Corrective.ReasonDescription = ReasonDescriptionType.FechaPeriodoaaplicar;
              break;
            case 14:
              Invoice.InvoiceHeader.Corrective.ReasonCode = ReasonCodeType.Item14;
              Invoice.InvoiceHeader.Corrective.ReasonDescription = ReasonDescriptionType.Clasedefactura;
              break;
            case 15:
              Invoice.InvoiceHeader.Corrective.ReasonCode = ReasonCodeType.Item15;
              Invoice.InvoiceHeader.Corrective.ReasonDescription = ReasonDescriptionType.Literaleslegales;
              break;
            case 16:
              Invoice.InvoiceHeader.Corrective.ReasonCode = ReasonCodeType.Item16;
              Invoice.InvoiceHeader.Corrective.ReasonDescription = ReasonDescriptionType.Baseimponible;
              break;
            case 80:
              Invoice.InvoiceHeader.Corrective.ReasonCode = ReasonCodeType.Item80;
              Invoice.InvoiceHeader.Corrective.ReasonDescription = ReasonDescriptionType.Calculodecuotasrepercutidas;
              break;
            case 81:
              Invoice.InvoiceHeader.Corrective.ReasonCode = ReasonCodeType.Item81;
              Invoice.InvoiceHeader.Corrective.ReasonDescription = ReasonDescriptionType.Calculodecuotasretenidas;
              break;
            case 82:
              Invoice.InvoiceHeader.Corrective.ReasonCode = ReasonCodeType.Item82;
              Invoice.InvoiceHeader.Corrective.ReasonDescription = ReasonDescriptionType.Baseimponiblemodificadapordevoluciondeenvasesembalajes;
              break;
            case 83:
              Invoice.InvoiceHeader.Corrective.ReasonCode = ReasonCodeType.Item83;
              Invoice.InvoiceHeader.Corrective.ReasonDescription = ReasonDescriptionType.Baseimponiblemodificadapordescuentosybonificaciones;
              break;
            case 84:
              Invoice.InvoiceHeader.Corrective.ReasonCode = ReasonCodeType.Item84;
              Invoice.InvoiceHeader.Corrective.ReasonDescription = ReasonDescriptionType.Baseimponiblemodificadaporresolucionfirmejudicialoadministrativa;
              break;
            case 85:
              Invoice.InvoiceHeader.Corrective.ReasonCode = ReasonCodeType.Item85;
              Invoice.InvoiceHeader.Corrective.ReasonDescription = ReasonDescriptionType.BaseimponiblemodificadacuotasrepercutidasnosatisfechasAutodedeclaraciondeconcurso;
              break;
          }
          // Only the start of the tax period is set, parsed by GetDateTime from yyyyMMdd text. A
          // malformed string shows a message and stores DateTime's default value.
          Invoice.InvoiceHeader.Corrective.TaxPeriod = new PeriodDates();
          Invoice.InvoiceHeader.Corrective.TaxPeriod.StartDate = GetDateTime(TaxPeriod_Rectif);

          // CorrectionMethod accepts 1 to 4, each setting the matching code with its fixed
          // description. Other values leave the method and its description unset.
          switch (CorrectionMethod)
          {
            case 1:
              Invoice.InvoiceHeader.Corrective.CorrectionMethod = CorrectionMethodType.Item01;
              Invoice.InvoiceHeader.Corrective.CorrectionMethodDescription = CorrectionMethodDescriptionType.Rectificacionintegra;
              break;
            case 2:
              Invoice.InvoiceHeader.Corrective.CorrectionMethod = CorrectionMethodType.Item02;
              Invoice.InvoiceHeader.Corrective.CorrectionMethodDescription = CorrectionMethodDescriptionType.Rectificacionpordiferencias;
              break;
            case 3:
              Invoice.InvoiceHeader.Corrective.CorrectionMethod = CorrectionMethodType.Item03;
              Invoice.InvoiceHeader.Corrective.CorrectionMethodDescription = CorrectionMethodDescriptionType.Rectificacionpordescuentoporvolumendeoperacionesduranteunperiodo;
              break;
            case 4:
              Invoice.InvoiceHeader.Corrective.CorrectionMethod = CorrectionMethodType.Item04;
              Invoice.InvoiceHeader.Corrective.CorrectionMethodDescription = CorrectionMethodDescriptionType.AutorizadasporlaAgenciaTributaria;
              break;
          }
          Invoice.InvoiceHeader.Corrective.AdditionalReasonDescription = AdditionalReasonDescription;
        }




        ret = 1;
      }
      catch (System.Exception ex)
      {
        MessageError(ex, true, "Invoices_InvoiceHeader");
      }

      return ret;
    }


    // Invoices_InvoiceIssueData
    public int Set_Invoices_InvoiceIssueData(string IssueDate)
    {
      int ret = 0;

      try
      {
        // Needs the Invoice node that Set_Invoices_InvoiceHeader creates.
        if (factE == null || Invoice == null)
          return 0;

        Invoice.InvoiceIssueData = new InvoiceIssueDataType();
        // IssueDate is yyyyMMdd text. Invoice and tax currency are both EUR, and the language is
        // es.
        Invoice.InvoiceIssueData.IssueDate = GetDateTime(IssueDate);
        Invoice.InvoiceIssueData.InvoiceCurrencyCode = CurrencyCodeType.EUR;
        Invoice.InvoiceIssueData.TaxCurrencyCode = CurrencyCodeType.EUR;
        Invoice.InvoiceIssueData.LanguageName = LanguageCodeType.es;

        ret = 1;
      }
      catch (System.Exception ex)
      {
        MessageError(ex, true, "Invoices_InvoiceIssueData");
      }

      return ret;
    }


    // Invoices_TaxesOutputs
    public int Set_Invoices_TaxesOutputs(int ntax, double TaxRate, double BaseImponible, double Cuota)
    {
      int ret = 0;

      try
      {
        // ntax picks a slot in a fixed 100-element list, and 100 or more returns 0 without a
        // message. A negative ntax throws inside the try, so it also ends in 0, after a message
        // box.
        if (factE == null || Invoice == null || ntax >= 100)
          return 0;

        // The first call after Set_FileHeader allocates the list. Later calls fill other slots, or
        // overwrite the same slot if the index repeats, and unused slots stay null.
        if (Tax == null)
        {
          Invoice.TaxesOutputs = new TaxOutputType[100];
          Tax = Invoice.TaxesOutputs;
        }

        Invoice.TaxesOutputs[ntax] = new TaxOutputType();
        // Taxes charged use code Item01, while withheld ones use Item04. Base and amount are
        // stored as given, not computed from the rate.
        Invoice.TaxesOutputs[ntax].TaxTypeCode = TaxTypeCodeType.Item01;
        Invoice.TaxesOutputs[ntax].TaxRate = TaxRate;
        Invoice.TaxesOutputs[ntax].TaxableBase = new AmountType();
        Invoice.TaxesOutputs[ntax].TaxableBase.TotalAmount = BaseImponible;
        Invoice.TaxesOutputs[ntax].TaxAmount = new AmountType();
        Invoice.TaxesOutputs[ntax].TaxAmount.TotalAmount = Cuota;

        ret = 1;
      }
      catch (System.Exception ex)
      {
        MessageError(ex, true, "Invoices_TaxesOutputs");
      }

      return ret;
    }


    // Invoices_TaxesWithheld
    public int Set_Invoices_TaxesWithheld(int ntax, double TaxRate, double BaseImponible, double Cuota)
    {
      int ret = 0;

      try
      {
        // Same slot rules as Set_Invoices_TaxesOutputs, tracked by its own flag TaxWithheld.
        if (factE == null || Invoice == null || ntax >= 100)
          return 0;

        if (TaxWithheld == null)
        {
          Invoice.TaxesWithheld = new TaxType[100];
          TaxWithheld = Invoice.TaxesWithheld;
        }

        Invoice.TaxesWithheld[ntax] = new TaxType();
        Invoice.TaxesWithheld[ntax].TaxTypeCode = TaxTypeCodeType.Item04;
        Invoice.TaxesWithheld[ntax].TaxRate = TaxRate;
        Invoice.TaxesWithheld[ntax].TaxableBase = new AmountType();
        Invoice.TaxesWithheld[ntax].TaxableBase.TotalAmount = BaseImponible;
        Invoice.TaxesWithheld[ntax].TaxAmount = new AmountType();
        Invoice.TaxesWithheld[ntax].TaxAmount.TotalAmount = Cuota;

        ret = 1;
      }
      catch (System.Exception ex)
      {
        MessageError(ex, true, "Invoices_TaxesWithheld");
      }

      return ret;
    }


    // Invoices_InvoiceTotals
    public int Set_Invoices_InvoiceTotals(double TotalGross, double TotalDescuento, double TotalImpuestosRepercutidos, double TotalImpuestosRetenidos, double TotalExecutableAmount)
    {
      int ret = 0;

      try
      {
        if (factE == null || Invoice == null)
          return 0;

        // Reuses a totals node that Set_Invoices_Descuento or Set_Invoices_Retencion may already
        // have created, so their general discounts and withholding survive this call.
        if (Invoice.InvoiceTotals == null)
          Invoice.InvoiceTotals = new InvoiceTotalsType();

        Invoice.InvoiceTotals.TotalGrossAmount = TotalGross;
        Invoice.InvoiceTotals.TotalGeneralDiscounts = TotalDescuento;
        // Surcharges are always zero. The before-tax total and the invoice total are derived here
        // rather than passed in.
        Invoice.InvoiceTotals.TotalGeneralSurcharges = 0;
        // Example: gross 100 and discount 10 give 90 before taxes. With taxes charged of 18.9 and
        // withheld taxes of 13.5, the invoice total is 90 + 18.9 − 13.5 = 95.4, which also becomes
        // the outstanding amount.
        Invoice.InvoiceTotals.TotalGrossAmountBeforeTaxes = (double)Invoice.InvoiceTotals.TotalGrossAmount - (double)Invoice.InvoiceTotals.TotalGeneralDiscounts + (double)Invoice.InvoiceTotals.TotalGeneralSurcharges;
        Invoice.InvoiceTotals.TotalTaxOutputs = TotalImpuestosRepercutidos;
        Invoice.InvoiceTotals.TotalTaxesWithheld = TotalImpuestosRetenidos;
        Invoice.InvoiceTotals.InvoiceTotal = (double)Invoice.InvoiceTotals.TotalGrossAmountBeforeTaxes + (double)Invoice.InvoiceTotals.TotalTaxOutputs - (double)Invoice.InvoiceTotals.TotalTaxesWithheld;
        // The executable amount is stored as passed and is not checked against the derived invoice
        // total.
        Invoice.InvoiceTotals.TotalExecutableAmount = TotalExecutableAmount;
        Invoice.InvoiceTotals.TotalOutstandingAmount = Invoice.InvoiceTotals.InvoiceTotal;

        ret = 1;
      }
      catch (System.Exception ex)
      {
        MessageError(ex, true, "Invoices_InvoiceTotals");
      }

      return ret;
    }


    // Invoices_Descuento
    public int Set_Invoices_Descuento(int ndsc, string DescuentoReason, double Descuento, double Importe)
    {
      int ret = 0;

      try
      {
        // Same slot rules as the tax setters: ndsc must be below 100, and the 100-slot list is
        // allocated on the first call.
        if (factE == null || Invoice == null || ndsc >= 100)
          return 0;

        // Creates the totals node if it is missing, so general discounts can be added before or
        // after Set_Invoices_InvoiceTotals.
        if (Invoice.InvoiceTotals == null)
          Invoice.InvoiceTotals = new InvoiceTotalsType();
        if (Discounts == null)
        {
          Invoice.InvoiceTotals.GeneralDiscounts = new DiscountType[100];
          Discounts = Invoice.InvoiceTotals.GeneralDiscounts;
        }

        Invoice.InvoiceTotals.GeneralDiscounts[ndsc] = new DiscountType();
        Invoice.InvoiceTotals.GeneralDiscounts[ndsc].DiscountReason = DescuentoReason;
        Invoice.InvoiceTotals.GeneralDiscounts[ndsc].DiscountRate = Descuento;
        Invoice.InvoiceTotals.GeneralDiscounts[ndsc].DiscountAmount = Importe;
        // Setting DiscountRateSpecified makes XmlSerializer emit the rate. Get_Invoices_Descuento
        // treats a zero rate as missing and derives it from the amount.
        Invoice.InvoiceTotals.GeneralDiscounts[ndsc].DiscountRateSpecified = true;

        ret = 1;
      }
      catch (System.Exception ex)
      {
        MessageError(ex, true, "Invoices_TaxesOutputs");
      }

      return ret;
    }


    // Invoices_Retencion
    public int Set_Invoices_Retencion(string RetencionReason, double Retencion, double Importe)
    {
      int ret = 0;

      try
      {
        if (factE == null || Invoice == null)
          return 0;

        if (Invoice.InvoiceTotals == null)
          Invoice.InvoiceTotals = new InvoiceTotalsType();

        // Each invoice holds a single withholding block, so each call replaces the previous one.
        Invoice.InvoiceTotals.AmountsWithheld = new AmountsWithheldType();
        Invoice.InvoiceTotals.AmountsWithheld.WithholdingReason = RetencionReason;
        Invoice.InvoiceTotals.AmountsWithheld.WithholdingRate = Retencion;
        Invoice.InvoiceTotals.AmountsWithheld.WithholdingAmount = Importe;
        // With the Specified flag set, the rate is serialized even when it is zero.
        Invoice.InvoiceTotals.AmountsWithheld.WithholdingRateSpecified = true;

        ret = 1;
      }
      catch (System.Exception ex)
      {
        MessageError(ex, true, "Invoices_TaxesOutputs");
      }

      return ret;
    }


    // Invoices_InvoiceLine
    public int Set_Invoices_InvoiceLine(int nlin, string Referencia, string Unidad, string Concepto, double Cantidad, double Unitario, double ImporteBruto)
    {
      int ret = 0;

      try
      {
        // nlin selects one of 100 line slots in Invoice.Items, and slots never filled stay null.
        if (factE == null || Invoice == null || nlin >= 100)
          return 0;

        if (InvoiceLines == null)
        {
          Invoice.Items = new InvoiceLineType[100];
          InvoiceLines = Invoice.Items;
        }

        Invoice.Items[nlin] = new InvoiceLineType();
        Invoice.Items[nlin].IssuerTransactionReference = Referencia;
        Invoice.Items[nlin].ItemDescription = Concepto;
        Invoice.Items[nlin].Quantity = Cantidad;

        // Units are matched on the uppercased text, so "kg", "Kg" and "KG" hit the same case.
        // Accented spellings need their accent, and anything unrecognised falls back to Item01,
        // the same as "UD".
        switch (Unidad.ToUpper())
        {
          case "UD":
          case "UDS": 
          case "U.":
          case "U":
          case "UND":
          case "UND.":
          case "UD.":
          case "UDS.":
          case "UNIDAD":
          case "UNIDADES": Invoice.Items[nlin].UnitOfMeasure = UnitOfMeasureType.Item01; break;
          case "H.":
          case "H": 
          case "HORAS": Invoice.Items[nlin].UnitOfMeasure = UnitOfMeasureType.Item02; break; // H
          case "KG":
          case "KILOGRAMOS": Invoice.Items[nlin].UnitOfMeasure = UnitOfMeasureType.Item03; break; // kg
          case "L":
          case "LITROS": Invoice.Items[nlin].UnitOfMeasure = UnitOfMeasureType.Item04; break; // l
          case "OTRO": Invoice.Items[nlin].UnitOfMeasure = UnitOfMeasureType.Item05; break;
          case "CAJAS": Invoice.Items[nlin].UnitOfMeasure = UnitOfMeasureType.Item06; break;
          case "BANDEJAS": Invoice.Items[nlin].UnitOfMeasure = UnitOfMeasureType.Item07; break;
          case "BARRILES": Invoice.Items[nlin].UnitOfMeasure = UnitOfMeasureType.Item08; break;
          case "BIDONES": Invoice.Items[nlin].UnitOfMeasure = UnitOfMeasureType.Item09; break;
          case "BOLSAS": Invoice.Items[nlin].UnitOfMeasure = UnitOfMeasureType.Item10; break;
          case "BOMBONAS": Invoice.Items[nlin].UnitOfMeasure = UnitOfMeasureType.Item11; break;
          case "BOTELLAS": Invoice.Items[nlin].UnitOfMeasure = UnitOfMeasureType.Item12; break;
          case "BOTES": Invoice.Items[nlin].UnitOfMeasure = UnitOfMeasureType.Item13; break;
          case "TETRA BRICKS": Invoice.Items[nlin].UnitOfMeasure = UnitOfMeasureType.Item14; break;
          case "CL":
          case "CENTILITROS": Invoice.Items[nlin].UnitOfMeasure = UnitOfMeasureType.Item15; break;
          case "CM":
          case "CENTÍMETROS": Invoice.Items[nlin].UnitOfMeasure = UnitOfMeasureType.Item16; break;
          case "CUBOS": Invoice.Items[nlin].UnitOfMeasure = UnitOfMeasureType.Item17; break;
          case "DOCENAS": Invoice.Items[nlin].UnitOfMeasure = UnitOfMeasureType.Item18; break;
          case "ESTUCHES": Invoice.Items[nlin].UnitOfMeasure = UnitOfMeasureType.Item19; break;
          case "GARRAFAS": Invoice.Items[nlin].UnitOfMeasure = UnitOfMeasureType.Item20; break;
          case "G": 
          case "GRAMOS": Invoice.Items[nlin].UnitOfMeasure = UnitOfMeasureType.Item21; break;
          case "KM":
          case "KILÓMETROS": Invoice.Items[nlin].UnitOfMeasure = UnitOfMeasureType.Item22; break;
          case "LATAS": Invoice.Items[nlin].UnitOfMeasure = UnitOfMeasureType.Item23; break;
          case "MANOJOS": Invoice.Items[nlin].UnitOfMeasure = UnitOfMeasureType.Item24; break;
          case "M":
          case "METROS": Invoice.Items[nlin].UnitOfMeasure = UnitOfMeasureType.Item25; break;
          case "MM":
          case "MILÍMETROS": Invoice.Items[nlin].UnitOfMeasure = UnitOfMeasureType.Item26; break;
          case "6-PACKS": Invoice.Items[nlin].UnitOfMeasure = UnitOfMeasureType.Item27; break;
          case "PAQUETES": Invoice.Items[nlin].UnitOfMeasure = UnitOfMeasureType.Item28; break;
          case "RACIONES": Invoice.Items[nlin].UnitOfMeasure = UnitOfMeasureType.Item29; break;
          case "ROLLOS": Invoice.Items[nlin].UnitOfMeasure = UnitOfMeasureType.Item30; break;
          case "SOBRES": Invoice.Items[nlin].UnitOfMeasure = UnitOfMeasureType.Item31; break;
          case "TARRINAS": Invoice.Items[nlin].UnitOfMeasure = UnitOfMeasureType.Item32; break;
          case "M3":
          case "M³":
          case "METROS CÚBICOS": Invoice.Items[nlin].UnitOfMeasure = UnitOfMeasureType.Item33; break;
          case "S":
          case "SEGUNDOS": Invoice.Items[nlin].UnitOfMeasure = UnitOfMeasureType.Item34; break;
          case "W":
          case "VATIOS": Invoice.Items[nlin].UnitOfMeasure = UnitOfMeasureType.Item35; break;
          default: Invoice.Items[nlin].UnitOfMeasure = UnitOfMeasureType.Item01; break;
        }

        // The Specified flag is set on every path, so a unit is always serialized.
        Invoice.Items[nlin].UnitOfMeasureSpecified = true;
        Invoice.Items[nlin].UnitPriceWithoutTax = Unitario;
        // TotalCost is recomputed as quantity times unit price, passed through Util.REDONDEAR with
        // 2; for example, 3 × 12.5 gives 37.5. GrossAmount is instead taken from the caller as
        // given.
        Invoice.Items[nlin].TotalCost = (double)Util.REDONDEAR(Invoice.Items[nlin].Quantity * (double)Invoice.Items[nlin].UnitPriceWithoutTax, 2);
        Invoice.Items[nlin].GrossAmount = ImporteBruto;

        // This line becomes the target of the line-level discount and tax setters. Clearing their
        // flags makes the first such call allocate fresh arrays on this line instead of writing
        // into the previous line's arrays.
        InvoiceLine = Invoice.Items[nlin];

        TaxesLine = null;
        TaxesLineWithheld = null;
        DiscountsLine = null;

        ret = 1;
      }
      catch (System.Exception ex)
      {
        MessageError(ex, true, "Invoices_InvoiceLine");
      }

      return ret;
    }


    // Invoices_DescuentoLineas
    public int Set_Invoices_DescuentoLineas(int ndsc, string DescuentoReason, double Descuento, double Importe)
    {
      int ret = 0;

      try
      {
        // Needs a current line from Set_Invoices_InvoiceLine. Line discounts must therefore be
        // added after their line is created and before the next line is started.
        if (factE == null || Invoice == null || InvoiceLine == null || ndsc >= 100)
          return 0;

        if (DiscountsLine == null)
        {
          InvoiceLine.DiscountsAndRebates = new DiscountType[100];
          DiscountsLine = InvoiceLine.DiscountsAndRebates;
        }

        // ndsc indexes a 100-slot list owned by the current line. The rate's Specified flag is set
        // so that the reader's zero-rate fallback applies only to a genuine zero.
        InvoiceLine.DiscountsAndRebates[ndsc] = new DiscountType();
        InvoiceLine.DiscountsAndRebates[ndsc].DiscountReason = DescuentoReason;
        InvoiceLine.DiscountsAndRebates[ndsc].DiscountRate = Descuento;
        InvoiceLine.DiscountsAndRebates[ndsc].DiscountAmount = Importe;
        InvoiceLine.DiscountsAndRebates[ndsc].DiscountRateSpecified = true;

        ret = 1;
      }
      catch (System.Exception ex)
      {
        MessageError(ex, true, "Invoices_DescuentoLineas");
      }

      return ret;
    }


    // Invoices_TaxesLine
    public int Set_Invoices_TaxesLine(int ntax, double TaxRate, double BaseImponible, double Cuota)
    {
      int ret = 0;

      try
      {
        // Same ordering rule as line discounts: the tax attaches to the current line, in slot ntax
        // of a 100-element list, with code Item01.
        if (factE == null || Invoice == null || InvoiceLine == null || ntax >= 100)
          return 0;

        if (TaxesLine == null)
        {
          InvoiceLine.TaxesOutputs = new InvoiceLineTypeTax[100];
          TaxesLine = InvoiceLine.TaxesOutputs;
        }

        InvoiceLine.TaxesOutputs[ntax] = new InvoiceLineTypeTax();
        InvoiceLine.TaxesOutputs[ntax].TaxTypeCode = TaxTypeCodeType.Item01;
        InvoiceLine.TaxesOutputs[ntax].TaxRate = TaxRate;
        InvoiceLine.TaxesOutputs[ntax].TaxableBase = new AmountType();
        InvoiceLine.TaxesOutputs[ntax].TaxableBase.TotalAmount = BaseImponible;
        InvoiceLine.TaxesOutputs[ntax].TaxAmount = new AmountType();
        InvoiceLine.TaxesOutputs[ntax].TaxAmount.TotalAmount = Cuota;

        ret = 1;
      }
      catch (System.Exception ex)
      {
        MessageError(ex, true, "Invoices_TaxesLine");
      }

      return ret;
    }


    // Invoices_TaxesLineWithheld
    public int Set_Invoices_TaxesLineWithheld(int ntax, double TaxRate, double BaseImponible, double Cuota)
    {
      int ret = 0;

      try
      {
        // Withheld line taxes use code Item04 and their own flag, which is reset with each new
        // line.
        if (factE == null || Invoice == null || InvoiceLine == null || ntax >= 100)
          return 0;

        if (TaxesLineWithheld == null)
        {
          InvoiceLine.TaxesWithheld = new TaxType[100];
          TaxesLineWithheld = InvoiceLine.TaxesWithheld;
        }

        InvoiceLine.TaxesWithheld[ntax] = new TaxType();
        InvoiceLine.TaxesWithheld[ntax].TaxTypeCode = TaxTypeCodeType.Item04;
        InvoiceLine.TaxesWithheld[ntax].TaxRate = TaxRate;
        InvoiceLine.TaxesWithheld[ntax].TaxableBase = new AmountType();
        InvoiceLine.TaxesWithheld[ntax].TaxableBase.TotalAmount = BaseImponible;
        InvoiceLine.TaxesWithheld[ntax].TaxAmount = new AmountType();
        InvoiceLine.TaxesWithheld[ntax].TaxAmount.TotalAmount = Cuota;

        ret = 1;
      }
      catch (System.Exception ex)
      {
        MessageError(ex, true, "Invoices_TaxesLine");
      }

      return ret;
    }


    // Set_Invoices_PaymentDetails
    public int Set_Invoices_PaymentDetails(int ndsc, string Date, double Importe, string NumIBAN)
    {
      int ret = 0;

      try
      {
        // ndsc selects one of 100 installment slots, and the first call allocates the list.
        if (factE == null || Invoice == null || ndsc >= 100)
          return 0;
        if (PaymentDetailsLine == null)
        {
          Invoice.PaymentDetails = new InstallmentType[100];
          PaymentDetailsLine = Invoice.PaymentDetails;
        }

        PaymentDetailsLine[ndsc] = new InstallmentType();
        // The due date is parsed from yyyyMMdd text by GetDateTime. The IBAN string goes into
        // AccountToBeCredited.Item as given.
        PaymentDetailsLine[ndsc].InstallmentDueDate = GetDateTime(Date);
        PaymentDetailsLine[ndsc].InstallmentAmount = Importe;
        PaymentDetailsLine[ndsc].PaymentMeans = PaymentMeansType.Item04; // Transferencia
        PaymentDetailsLine[ndsc].AccountToBeCredited = new AccountType();
        PaymentDetailsLine[ndsc].AccountToBeCredited.Item = NumIBAN;

        ret = 1;
      }
      catch (System.Exception ex)
      {
        MessageError(ex, true, "Set_Invoices_PaymentDetails");
      }

      return ret;
    }


    // Set_BuyerParty_AdministrativeCentre
    public int Set_BuyerParty_AdministrativeCentre(int nCen, int RoleTypeCode, string Codigo, string Name, string Address, string PostCode, string Town, string Province, int CountryCode)
    {
      int ret = 0;

      try
      {
        // Needs the buyer created by Set_Partis with IsEmisor false.
        if (factE == null || BuyerParty == null)
          return 0;

        BusinessType Buyer = BuyerParty;

        // The 100-slot centre list is allocated on the first call. Its flag is reset by
        // Set_FileHeader along with the other lists.
        if (AdministrativeCentre == null)
        {
          Buyer.AdministrativeCentres = new AdministrativeCentreType[100];
          AdministrativeCentre = Buyer.AdministrativeCentres;
        }

        // nCen indexes the slot directly. A value outside 0 to 99 throws, and the catch returns 0.
        Buyer.AdministrativeCentres[nCen] = new AdministrativeCentreType();
        Buyer.AdministrativeCentres[nCen].CentreCode = Codigo;

        // Roles 1 to 4 set the code together with a fixed description. Other values leave both at
        // their defaults, but RoleTypeCodeSpecified is still set below.
        switch(RoleTypeCode) {
      case 1:
            Buyer.AdministrativeCentres[nCen].RoleTypeCode = RoleTypeCodeType.Item01;
            Buyer.AdministrativeCentres[nCen].CentreDescription = "Oficina Contable";
            break;
      case 2:
            Buyer.AdministrativeCentres[nCen].RoleTypeCode = RoleTypeCodeType.Item02;
            Buyer.AdministrativeCentres[nCen].CentreDescription = "Organo Gestor";
            break;
      case 3:
            Buyer.AdministrativeCentres[nCen].RoleTypeCode = RoleTypeCodeType.Item03;
            Buyer.AdministrativeCentres[nCen].CentreDescription = "Unidad Tramitadora";
            break;
      case 4:
            Buyer.AdministrativeCentres[nCen].RoleTypeCode = RoleTypeCodeType.Item04;
            Buyer.AdministrativeCentres[nCen].CentreDescription = "Organo Proponente";
            break;
      }
        Buyer.AdministrativeCentres[nCen].RoleTypeCodeSpecified = true;
        Buyer.AdministrativeCentres[nCen].Name = Util.SetLengthString(Name, 40);

        // The centre address is always written as a domestic AddressType with country ESP.
        Buyer.AdministrativeCentres[nCen].Item = new AddressType();
        AddressType BuyerAdde = (AddressType)Buyer.AdministrativeCentres[nCen].Item;
        BuyerAdde.Address = Address;
        BuyerAdde.PostCode = PostCode;
        BuyerAdde.Town = Town;
        BuyerAdde.Province = Province;
        BuyerAdde.CountryCode = CountryType.ESP;


        ret = 1;
      }
      catch (System.Exception ex)
      {
        MessageError(ex, true, "Invoices_TaxesLine");
      }

      return ret;
    }

    /// <summary>
    /// Serializes the whole factE tree with XmlSerializer. FileMode.Create creates the file or
    /// truncates an existing one, and the method returns 0 without touching the file when no
    /// document exists.
    /// </summary>
    public int SaveFacturaXML(string fichero)
    {
      int ret = 0;

      try
      { 
        if (factE == null)
          return 0;
        
        XmlSerializer xml = new XmlSerializer(typeof(Facturae));

        System.IO.FileStream file = new System.IO.FileStream(fichero, System.IO.FileMode.Create);

        xml.Serialize(file, factE);
        file.Close();

        ret = 1;

      }
      catch (System.Exception ex)
      {
        MessageError(ex, true, "SaveFacturaXML");
      }

      return ret;
    }


    public int GetFacturaXML(string fichero)
    {
      int ret = 0;

      try
      {
        // Clears the aliases before loading, so the Set_Invoices_ setters return 0 until something
        // re-points Invoice. A missing file leaves factE null and returns 0.
        factE = null;
        Parties = null;
        SellerParty = null;
        BuyerParty = null;
        Invoice = null;
        Tax = null;
        Discounts = null;
        InvoiceLines = null;
        InvoiceLine = null;
        DiscountsLine = null;
        TaxesLine = null;

        if (!File.Exists(fichero))
          return 0;

        TextReader reader = new StreamReader(fichero);
        XmlSerializer serializer = new XmlSerializer(typeof(Facturae));
        // Deserialization replaces factE entirely. The Get_ methods then re-point Invoice and the
        // related aliases as they read.
        factE = (Facturae)serializer.Deserialize(reader);
        reader.Close();

        if (factE != null)
          ret = 1;
      }
      catch (System.Exception ex)
      {
        MessageError(ex, true, "GetFacturaXML");
      }

      return ret;
    }


    // Get_FileHeader
    public int Get_FileHeader(ref bool IsEmitida, ref string InfFact)
    {
      int ret = 0;

      try
      {
        // Outputs get defaults first, so callers see EM and an empty string when nothing is
        // loaded.
        IsEmitida = true;
        InfFact = "";

        if (factE == null || factE.FileHeader == null)
          return 0;

        IsEmitida = factE.FileHeader.InvoiceIssuerType == InvoiceIssuerTypeType.EM;

        if (factE.FileHeader.Batch != null && factE.FileHeader.Batch.TotalInvoicesAmount != null)
        {
          string IssueDate = "";
          string Serie = (IsEmitida ? "EM" : "RE");


          // This call also re-points Invoice. If no invoice exists, IssueDate keeps today's date
          // in yyyyMMdd form.
          Get_Invoices_InvoiceIssueData(ref IssueDate);

          // InfFact joins the batch id, issue date, EM or RE, invoice count and batch total with
          // semicolons, for example "F1;<yyyyMMdd>;EM;1;121". The total is formatted with the
          // current culture, so its decimal separator follows that culture.
          InfFact = factE.FileHeader.Batch.BatchIdentifier + ";" + IssueDate + ";" + Serie + ";" + factE.FileHeader.Batch.InvoicesCount.ToString() + ";" + factE.FileHeader.Batch.TotalInvoicesAmount.TotalAmount.ToString();
        }

        ret = 1;
      }
      catch (System.Exception ex)
      {
        MessageError(ex, true, "FileHeader");
      }

      return ret;
    }


    // Get_Partis
    public int Get_Partis(bool IsEmisor, ref string Codigo, ref bool PersFisica, ref Int16 ResidenceTypeCode, ref string TaxIdentificationNumber, ref string CorporateName, ref string FirstSurname, ref string SecondSurname, ref string Address, ref string PostCode, ref string Town, ref string Province, ref int CountryCode)
    {
      int ret = 0;

      try
      {
        // All outputs are reset first. An early return of 0 keeps whatever was filled before it,
        // and CountryCode defaults to 191.
        PersFisica = false;
        Codigo = "";
        ResidenceTypeCode = 0;
        TaxIdentificationNumber = "";
        CorporateName = "";
        FirstSurname = "";
        SecondSurname = "";
        Address = "";
        PostCode = "";
        Town = "";
        Province = "";
        CountryCode = 191;

        if (factE == null || factE.Parties == null)
          return 0;

        // Re-points the shared Parties alias to the loaded document.
        Parties = factE.Parties;

        BusinessType Businessx = null;

        if (IsEmisor)
        {
          if (Parties.SellerParty == null)
            return 0;
          Businessx = Parties.SellerParty;
        }
        else
        {
          if (Parties.BuyerParty == null)
            return 0;
          Businessx = Parties.BuyerParty;
        }

        if (Businessx.PartyIdentification != null && Businessx.PartyIdentification.Length > 0)
          Codigo = Businessx.PartyIdentification;

        if (Businessx.TaxIdentification == null)
          return 0;

        PersFisica = Businessx.TaxIdentification.PersonTypeCode == PersonTypeCodeType.F;
        // Residence comes back as a number: R gives 0, U gives 1 and E gives 2.
        ResidenceTypeCode = (Int16)(Businessx.TaxIdentification.ResidenceTypeCode == ResidenceTypeCodeType.R ? 0 : Businessx.TaxIdentification.ResidenceTypeCode == ResidenceTypeCodeType.U ? 1 : 2);
        TaxIdentificationNumber = Businessx.TaxIdentification.TaxIdentificationNumber;

        if (Businessx.TaxIdentification.PersonTypeCode == PersonTypeCodeType.F)
        {
          if (Businessx.Item == null)
            return 0;

          // The casts assume Item matches the person type and residence that Set_Partis wrote. A
          // different node type throws, and the catch reports it and returns 0.
          IndividualType Items = (IndividualType)Businessx.Item;
          CorporateName = Items.Name;
          FirstSurname = Items.FirstSurname;
          SecondSurname = Items.SecondSurname;

          if (Businessx.TaxIdentification.ResidenceTypeCode == ResidenceTypeCodeType.R)
          {
            if (Items.Item == null)
              return 0;

            AddressType ItemsAdde = (AddressType)Items.Item;
            Address = ItemsAdde.Address;
            PostCode = ItemsAdde.PostCode;
            Town = ItemsAdde.Town;
            Province = ItemsAdde.Province;
            CountryCode = (int)ItemsAdde.CountryCode;
          }
          else
          {
            if (Items.Item == null)
              return 0;

            OverseasAddressType ItemsAdde = (OverseasAddressType)Items.Item;
            Address = ItemsAdde.Address;
            // PostCode first receives the whole joined text and is then narrowed to its first five
            // characters. Town takes everything after the separating space, so "28001 Madrid"
            // gives "28001" and "Madrid".
            PostCode = ItemsAdde.PostCodeAndTown;
            if (ItemsAdde.PostCodeAndTown.Length > 0)
              PostCode = ItemsAdde.PostCodeAndTown.Substring(0, 5);
            if (ItemsAdde.PostCodeAndTown.Length > 5)
              Town = ItemsAdde.PostCodeAndTown.Substring(6);
            Province = ItemsAdde.Province;
            CountryCode = (int)ItemsAdde.CountryCode;
          }
        }
        else
        {
          if (Businessx.Item == null)
            return 0;

          // Legal entities return only a corporate name, and the surname outputs stay empty.
          LegalEntityType Items = (LegalEntityType)Businessx.Item;
          CorporateName = Items.CorporateName;

          if (Businessx.TaxIdentification.ResidenceTypeCode == ResidenceTypeCodeType.R)
          {
            if (Items.Item == null)
              return 0;

            AddressType ItemsAdde = (AddressType)Items.Item;
            Address = ItemsAdde.Address;
            PostCode = ItemsAdde.PostCode;
            Town = ItemsAdde.Town;
            Province = ItemsAdde.Province;
            CountryCode = (int)ItemsAdde.CountryCode;
          }
          else
          {
            if (Items.Item == null)
              return 0;

            OverseasAddressType ItemsAdde = (OverseasAddressType)Items.Item;
            Address = ItemsAdde.Address;
            // Same fixed-position split as for individuals. PostCode stays empty when the joined
            // text is empty, and Town stays empty unless the text is longer than five characters.
            if (ItemsAdde.PostCodeAndTown.Length > 0)
              PostCode = ItemsAdde.PostCodeAndTown.Substring(0, 5);
            if (ItemsAdde.PostCodeAndTown.Length > 5)
              Town = ItemsAdde.PostCodeAndTown.Substring(6);
            Province = ItemsAdde.Province;
            CountryCode = (int)ItemsAdde.CountryCode;
          }
        }

        ret = 1;
      }
      catch (System.Exception ex)
      {
        MessageError(ex, true, "Partis");
      }

      return ret;
    }


    // Invoices_InvoiceHeader
    public int Get_Invoices_InvoiceHeader(ref string InvoiceNumber, ref bool IsRectif, ref int ReasonCode, ref int CorrectionMethod, ref string AdditionalReasonDescription)
    {
      int ret = 0;

      try
      {
        InvoiceNumber = "";
        IsRectif = false;
        ReasonCode = 0;
        CorrectionMethod = 0;
        AdditionalReasonDescription = "";

        // Only the first invoice is read, and Invoice is re-pointed to it.
        if (factE == null || factE.Invoices == null || factE.Invoices[0] == null)
          return 0;
        Invoice = factE.Invoices[0];

        if (Invoice == null || Invoice.InvoiceHeader == null)
          return 0;

        InvoiceNumber = Invoice.InvoiceHeader.InvoiceNumber;
        IsRectif = Invoice.InvoiceHeader.InvoiceClass == InvoiceClassType.CR;

        if (Invoice.InvoiceHeader.InvoiceClass == InvoiceClassType.CR && Invoice.InvoiceHeader.Corrective != null)
        {
          // Codes are returned as each enum's underlying integer plus one, not parsed from the
          // serialized text.
          ReasonCode = (int)Invoice.InvoiceHeader.Corrective.ReasonCode + 1;
          CorrectionMethod = (int)Invoice.InvoiceHeader.Corrective.CorrectionMethod + 1;
          AdditionalReasonDescription = Invoice.InvoiceHeader.Corrective.AdditionalReasonDescription;
        }

        ret = 1;
      }
      catch (System.Exception ex)
      {
        MessageError(ex, true, "Invoices_InvoiceHeader");
      }

      return ret;
    }


    // Invoices_InvoiceIssueData
    public int Get_Invoices_InvoiceIssueData(ref string IssueDate)
    {
      int ret = 0;

      try
      {
        // IssueDate is preset to today's date so callers get a usable value even when no invoice
        // is loaded. The return value tells these cases apart.
        DateTime DateIssued = new DateTime();
        DateIssued = DateTime.Today;
        // Four-digit year, two-digit month and two-digit day with no separators, the same layout
        // GetDateTime parses.
        IssueDate = string.Format("{0:0000}{1:00}{2:00}", DateIssued.Year, DateIssued.Month, DateIssued.Day);

        if (factE == null || factE.Invoices == null || factE.Invoices[0] == null)
          return 0;
        Invoice = factE.Invoices[0];

        // Without issue data the result stays today's date, but the method still returns 1.
        if (Invoice.InvoiceIssueData != null)
          DateIssued = Invoice.InvoiceIssueData.IssueDate;

        IssueDate = string.Format("{0:0000}{1:00}{2:00}", DateIssued.Year, DateIssued.Month, DateIssued.Day);

        ret = 1;
      }
      catch (System.Exception ex)
      {
        MessageError(ex, true, "Invoices_InvoiceIssueData");
      }

      return ret;
    }


    // Invoices_Retencion
    public int Get_Invoices_Retencion(ref double Retencion)
    {
      int ret = 0;

      try
      {
        Retencion = 0;

        if (factE == null || factE.Invoices == null || factE.Invoices[0] == null || factE.Invoices[0].InvoiceTotals == null)
          return 0;

        Invoice = factE.Invoices[0];

        // A zero invoice total returns 0 before the division below could divide by zero.
        if (Invoice.InvoiceTotals.AmountsWithheld == null || Invoice.InvoiceTotals.InvoiceTotal == 0)
          return 0;

        // A stored rate wins. A zero rate is recomputed as a percentage of the invoice total, so
        // an amount of 15 on a total of 100 gives 15.
        if (Invoice.InvoiceTotals.AmountsWithheld.WithholdingRate != 0)
          Retencion = (double)Invoice.InvoiceTotals.AmountsWithheld.WithholdingRate;
        else
          Retencion = (double)Invoice.InvoiceTotals.AmountsWithheld.WithholdingAmount * 100 / (double)Invoice.InvoiceTotals.InvoiceTotal;

        ret = 1;
      }
      catch (System.Exception ex)
      {
        MessageError(ex, true, "Invoices_TaxesOutputs");
      }

      return ret;
    }


    // Invoices_Descuento
    public int Get_Invoices_Descuento(int ndsc, ref string DescuentoReason, ref double Descuento, ref double Importe)
    {
      int ret = 0;

      try
      {
        DescuentoReason = "";
        Descuento = 0;
        Importe = 0;

        if (factE == null || factE.Invoices == null || factE.Invoices[0] == null || factE.Invoices[0].InvoiceTotals == null)
          return 0;

        Invoice = factE.Invoices[0];

        if (Invoice.InvoiceTotals.GeneralDiscounts == null)
          return 0;

        // The index is checked against both bounds of the loaded array, so negative and overlong
        // values return 0 quietly.
        if (ndsc < 0 || ndsc >= Invoice.InvoiceTotals.GeneralDiscounts.Length)
          return 0;

        if (Invoice.InvoiceTotals.GeneralDiscounts[ndsc] == null)
          return 0;

        DescuentoReason = Invoice.InvoiceTotals.GeneralDiscounts[ndsc].DiscountReason;

        // A zero rate is recomputed from the amount against the gross total, so 10 off a gross of
        // 200 gives 5. Importe always comes from the stored amount.
        if (Invoice.InvoiceTotals.GeneralDiscounts[ndsc].DiscountRate != 0)
          Descuento = (double)Invoice.InvoiceTotals.GeneralDiscounts[ndsc].DiscountRate;
        else
          Descuento = (double)Invoice.InvoiceTotals.GeneralDiscounts[ndsc].DiscountAmount * 100 / (double)Invoice.InvoiceTotals.TotalGrossAmount;

        Importe = (double)Invoice.InvoiceTotals.GeneralDiscounts[ndsc].DiscountAmount;

        ret = 1;
      }
      catch (System.Exception ex)
      {
        MessageError(ex, true, "Invoices_TaxesOutputs");
      }

      return ret;
    }


    // Invoices_InvoiceLine
    public int Get_Invoices_InvoiceLine(int nlin, ref string Referencia, ref string Unidad, ref string Concepto, ref double Cantidad, ref double Unitario, ref double Descuento, ref double IVA)
    {
      int ret = 0;

      try
      {
        Referencia = "";
        Unidad = "";
        Concepto = "";
        Cantidad = 0;
        Unitario = 0;
        Descuento = 0;
        IVA = 0;

        if (factE == null || factE.Invoices == null || factE.Invoices[0] == null)
          return 0;

        Invoice = factE.Invoices[0];

        if (Invoice == null)
          return 0;

        InvoiceLines = Invoice.Items;

        if (InvoiceLines == null)
          return 0;

        // Lines are looked up by index in the loaded array. An index beyond its length returns 0,
        // as does an empty slot.
        if (Invoice.Items.Length <= nlin)
          return 0;

        InvoiceLine = Invoice.Items[nlin];

        if (InvoiceLine == null)
          return 0;

        if (Invoice.Items[nlin].IssuerTransactionReference != null)
          Referencia = Invoice.Items[nlin].IssuerTransactionReference;

        // Units map back to short display names. Every input spelling that
        // Set_Invoices_InvoiceLine folded into one code, including its Item01 fallback, comes back
        // as that code's single name, such as "Ud".
        switch(Invoice.Items[nlin].UnitOfMeasure) {
      case UnitOfMeasureType.Item01: Unidad = "Ud"; break;
      case UnitOfMeasureType.Item02: Unidad = "H"; break;
      case UnitOfMeasureType.Item03: Unidad = "kg"; break;
      case UnitOfMeasureType.Item04: Unidad = "l"; break;
      case UnitOfMeasureType.Item05: Unidad = "Otro"; break;
      case UnitOfMeasureType.Item06: Unidad = "Cajas"; break;
      case UnitOfMeasureType.Item07: Unidad = "Bandejas"; break;
      case UnitOfMeasureType.Item08: Unidad = "Barriles"; break;
      case UnitOfMeasureType.Item09: Unidad = "Bidones"; break;
      case UnitOfMeasureType.Item10: Unidad = "Bolsas"; break;
      case UnitOfMeasureType.Item11: Unidad = "Bombonas"; break;
      case UnitOfMeasureType.Item12: Unidad = "Botellas"; break;
      case UnitOfMeasureType.Item13: Unidad = "Botes"; break;
      case UnitOfMeasureType.Item14: Unidad = "Tetra bricks"; break;
      case UnitOfMeasureType.Item15: Unidad = "cl"; break;
      case UnitOfMeasureType.Item16: Unidad = "cm"; break;
      case UnitOfMeasureType.Item17: Unidad = "Cubos"; break;
      case UnitOfMeasureType.Item18: Unidad = "Docenas"; break;
      case UnitOfMeasureType.Item19: Unidad = "Estuches"; break;
      case UnitOfMeasureType.Item20: Unidad = "Garrafas"; break;
      case UnitOfMeasureType.Item21: Unidad = "g"; break;
      case UnitOfMeasureType.Item22: Unidad = "km"; break;
      case UnitOfMeasureType.Item23: Unidad = "Latas"; break;
      case UnitOfMeasureType.Item24: Unidad = "Manojos"; break;
      case UnitOfMeasureType.Item25: Unidad = "m"; break;
      case UnitOfMeasureType.Item26: Unidad = "mm"; break;
      case UnitOfMeasureType.Item27: Unidad = "6-packs"; break;
      case UnitOfMeasureType.Item28: Unidad = "Paquetes"; break;
      case UnitOfMeasureType.Item29: Unidad = "Raciones"; break;
      case UnitOfMeasureType.Item30: Unidad = "Rollos"; break;
      case UnitOfMeasureType.Item31: Unidad = "Sobres"; break;
      case UnitOfMeasureType.Item32: Unidad = "Tarrinas"; break;
      case UnitOfMeasureType.Item33: Unidad = "m³"; break;
      case UnitOfMeasureType.Item34: Unidad = "s"; break;
      case UnitOfMeasureType.Item35: Unidad = "W"; break;
    }


        Concepto = Invoice.Items[nlin].ItemDescription;
        Cantidad = Invoice.Items[nlin].Quantity;
        Unitario = (double)Invoice.Items[nlin].UnitPriceWithoutTax;

        // IVA adds up the rates of all taxes on the line, so rates of 21 and 5.2 give 26.2.
        if (InvoiceLine.TaxesOutputs != null)
          for (int xIVA = 0; xIVA < InvoiceLine.TaxesOutputs.Length; xIVA++)
          {
            IVA = IVA + (double)InvoiceLine.TaxesOutputs[xIVA].TaxRate;
          }

        // Each discount contributes its rate, or, when the rate is zero, its amount as a
        // percentage of the line's gross plus that amount. For example, 10 off a gross of 90 gives
        // 10 × 100 / 100 = 10.
        if (InvoiceLine.DiscountsAndRebates != null)
          for (int xIVA = 0; xIVA < InvoiceLine.DiscountsAndRebates.Length; xIVA++)
          {
            if (InvoiceLine.DiscountsAndRebates[xIVA].DiscountRate != 0)
              Descuento = Descuento + (double)InvoiceLine.DiscountsAndRebates[xIVA].DiscountRate;
            else
              Descuento = Descuento + (double)InvoiceLine.DiscountsAndRebates[xIVA].DiscountAmount * 100 / ((double)Invoice.Items[nlin].GrossAmount + (double)InvoiceLine.DiscountsAndRebates[xIVA].DiscountAmount);
          }


        ret = 1;
      }
      catch (System.Exception ex)
      {
        MessageError(ex, true, "Invoices_InvoiceLine");
      }

      return ret;
    }


    // Get_Invoices_IVA
    public int Get_Invoices_InvoiceTax(ref double IVA)
    {
      int ret = 0;

      try
      {
        IVA = 0;
        // primero marks that no tax has been seen yet, Tipo holds the rate to compare against, and
        // IgualIVA records whether all rates matched so far.
        bool primero = true;
        bool IgualIVA = true;
        double Tipo = 0;

        if (factE == null || factE.Invoices == null || factE.Invoices[0] == null)
          return 0;

        Invoice = factE.Invoices[0];

        if (Invoice == null)
          return 0;

        InvoiceLines = Invoice.Items;

        if (InvoiceLines == null)
          return 0;

        // Walks every line slot, skipping null lines and lines without taxes.
        for (int nlin = 0; nlin < Invoice.Items.Length; nlin++)
        {
          InvoiceLine = Invoice.Items[nlin];

          if (InvoiceLine != null && InvoiceLine.TaxesOutputs != null)
          {
            for (int xIVA = 0; xIVA < InvoiceLine.TaxesOutputs.Length; xIVA++)
            {
              // A differing rate clears IgualIVA and leaves the inner loop. Later lines are still
              // scanned, but the result is already fixed at 0.
              if (!primero && InvoiceLine.TaxesOutputs[xIVA].TaxRate != Tipo)
              {
                IgualIVA = false;
                break;
              }
              Tipo = InvoiceLine.TaxesOutputs[xIVA].TaxRate;
              primero = false;
            }
          }
        }
        // Example: lines at 21 and 21 give 21, while 21 and 10 give 0. A document with no line
        // taxes at all also gives 0.
        if (IgualIVA)
          IVA = Tipo;


        ret = 1;
      }
      catch (System.Exception ex)
      {
        MessageError(ex, true, "Invoices_InvoiceLine");
      }

      return ret;
    }


    // Get_Invoices_IRPF
    public int Get_Invoices_InvoiceWithheld(ref double IRPF)
    {
      int ret = 0;

      try
      {
        IRPF = 0;
        // Same scan as Get_Invoices_InvoiceTax, applied to line withholdings. A single common rate
        // is returned, and mixed rates give 0.
        bool primero = true;
        bool IgualIVA = true;
        double Tipo = 0;

        if (factE == null || factE.Invoices == null || factE.Invoices[0] == null)
          return 0;

        Invoice = factE.Invoices[0];

        if (Invoice == null)
          return 0;

        InvoiceLines = Invoice.Items;

        if (InvoiceLines == null)
          return 0;

        for (int nlin = 0; nlin < Invoice.Items.Length; nlin++)
        {
          InvoiceLine = Invoice.Items[nlin];

          if (InvoiceLine != null && InvoiceLine.TaxesWithheld != null)
          {
            for (int xIVA = 0; xIVA < InvoiceLine.TaxesWithheld.Length; xIVA++)
            {
              if (!primero && InvoiceLine.TaxesWithheld[xIVA].TaxRate != Tipo)
              {
                IgualIVA = false;
                break;
              }
              Tipo = InvoiceLine.TaxesWithheld[xIVA].TaxRate;
              primero = false;
            }
          }
        }
        if (IgualIVA)
          IRPF = Tipo;


        ret = 1;
      }
      catch (System.Exception ex)
      {
        MessageError(ex, true, "Invoices_InvoiceLine");
      }

      return ret;
    }








    /// <summary>
    /// Parses yyyyMMdd text by fixed positions: characters 0 to 3 are the year, 4 to 5 the month
    /// and 6 to 7 the day, and anything after the eighth character is ignored. A short string,
    /// non-digits or an impossible date shows a message box and returns the default DateTime.
    /// </summary>
    public DateTime GetDateTime(string fecha)
    {
      DateTime Fecha = new DateTime();

      try
      {
        Int32 anyo = Convert.ToInt32(fecha.Substring(0, 4));
        Int32 mes = Convert.ToInt32(fecha.Substring(4, 2));
        Int32 dia = Convert.ToInt32(fecha.Substring(6, 2));

        Fecha = new DateTime(anyo, mes, dia); 
      }
      catch (System.Exception ex)
      {
        MessageError(ex, true, "GetDateTime");
      }

      return Fecha;
    }


    /// <summary>
    /// Starts the given program with no arguments and returns 1 once it exits. On failure it
    /// returns 0 without a message, because draw_mesg is false.
    /// </summary>
    public int EjecutarPrograma(string Programa)
    {
      try
      {
        System.Diagnostics.Process p = new System.Diagnostics.Process();
        p.EnableRaisingEvents = true;
        p.StartInfo.FileName = Programa;
        p.StartInfo.Arguments = "";
        p.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;

        p.Start();
        // WaitForExit blocks the calling thread, including a UI thread, until the started program
        // closes.
        p.WaitForExit();
        p.Close();
        p.Dispose();

        return 1;
      }
      catch (System.Exception ex)
      {
        MessageError(ex, false, "EjecutarPrograma");
      }

      return 0;
    }


    /// <summary>
    /// Every method here sends its errors to this sink. When draw_mesg is true it shows the
    /// exception message in a message box captioned tit; otherwise the exception is dropped and
    /// only the caller's 0 return remains.
    /// </summary>
    public static void MessageError(System.Exception ex, bool draw_mesg, string tit)
    {
      if (draw_mesg)
        System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), tit);
    }
  }
}
