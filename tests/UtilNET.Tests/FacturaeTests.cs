using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace UtilNET.Tests
{
    public class FacturaeTests
    {
        static readonly XNamespace Fe = "http://www.facturae.es/Facturae/2009/v3.2/Facturae";
        readonly IManagedInterface f = new ManagedClass();
        readonly string file = Path.Combine(Path.GetTempPath(), "factura_" + Guid.NewGuid().ToString("N") + ".xml");

        [Fact]
        public void InvoiceSavedIsReadBackWithItsPartiesLinesTaxesAndTotals()
        {
            f.Set_FileHeader("EM", "F2024-001", 1089, 120);
            Assert.Equal(1, f.Set_Partis(true, "P01", "J", "R", "B12345678", "Construcciones y Reformas del Levante Sociedad Limitada", "", "",
                "Calle Mayor 1", "28001", "Madrid", "Madrid", 191));
            Assert.Equal(1, f.Set_Partis(false, "", "F", "U", "FR12345678901", "Marie", "Dupont", "Martin", "Rue de la Paix 3", "", "Lyon", "Rhone", 67));
            f.Set_Invoices_InvoiceHeader("F2024-001", false, "", "", 0, 0, "");
            f.Set_Invoices_InvoiceIssueData("20240115");
            f.Set_Invoices_TaxesOutputs(0, 21, 900, 189);
            f.Set_Invoices_Descuento(0, "Pronto pago", 10, 100);
            f.Set_Invoices_InvoiceTotals(1000, 100, 189, 0, 1089);
            f.Set_Invoices_InvoiceLine(0, "R1", "m", "Solado de gres", 10, 60, 600);
            f.Set_Invoices_TaxesLine(0, 21, 600, 126);
            f.Set_Invoices_InvoiceLine(1, "R2", "HORAS", "Mano de obra", 20, 20, 400);
            f.Set_Invoices_TaxesLine(0, 21, 400, 84);
            f.Set_Invoices_PaymentDetails(0, "20240215", 1089, "ES9121000418450200051332");
            Assert.Equal(1, f.SaveFacturaXML(file));

            XElement root = XDocument.Load(file).Root;
            Assert.Equal(Fe + "Facturae", root.Name);
            Assert.Equal("3.2", root.Element("FileHeader").Element("SchemaVersion").Value);
            XElement invoice = root.Element("Invoices").Element("Invoice");
            Assert.Equal(new[] { "InvoiceHeader", "InvoiceIssueData", "TaxesOutputs", "InvoiceTotals", "Items", "PaymentDetails" },
                invoice.Elements().Select(e => e.Name.LocalName));
            Assert.Equal(2, invoice.Element("Items").Elements("InvoiceLine").Count());
            Assert.Equal("900", invoice.Element("InvoiceTotals").Element("TotalGrossAmountBeforeTaxes").Value);
            Assert.Equal("1089", invoice.Element("InvoiceTotals").Element("InvoiceTotal").Value);
            Assert.Equal("2024-02-15", invoice.Element("PaymentDetails").Element("Installment").Element("InstallmentDueDate").Value);

            f.Set_FileHeader("EM", "OTRA", 0, 0);
            Assert.Equal(1, f.GetFacturaXML(file));
            bool emitida = false; string inf = "";
            f.Get_FileHeader(ref emitida, ref inf);
            Assert.Equal("F2024-001;20240115;EM;1;1089", inf);

            string cod = "", nif = "", nom = "", ape1 = "", ape2 = "", dir = "", cp = "", pob = "", prov = "";
            bool fisica = true; short res = -1; int pais = 0;
            Assert.Equal(1, f.Get_Partis(true, ref cod, ref fisica, ref res, ref nif, ref nom, ref ape1, ref ape2, ref dir, ref cp, ref pob, ref prov, ref pais));
            Assert.Equal(new object[] { "P01", false, (short)0, "B12345678", "Construcciones y Reformas del Levante So", "28001", "Madrid", 191 },
                new object[] { cod, fisica, res, nif, nom, cp, pob, pais });
            Assert.Equal(1, f.Get_Partis(false, ref cod, ref fisica, ref res, ref nif, ref nom, ref ape1, ref ape2, ref dir, ref cp, ref pob, ref prov, ref pais));
            Assert.Equal(new object[] { "", true, (short)1, "Marie", "Dupont", "Martin", "00000", "Lyon", 67 },
                new object[] { cod, fisica, res, nom, ape1, ape2, cp, pob, pais });

            string refe = "", ud = "", concepto = ""; double cant = 0, unit = 0, dto = 0, iva = 0;
            Assert.Equal(1, f.Get_Invoices_InvoiceLine(1, ref refe, ref ud, ref concepto, ref cant, ref unit, ref dto, ref iva));
            Assert.Equal(new object[] { "R2", "H", "Mano de obra", 20.0, 20.0, 21.0 }, new object[] { refe, ud, concepto, cant, unit, iva });
            Assert.Equal(0, f.Get_Invoices_InvoiceLine(2, ref refe, ref ud, ref concepto, ref cant, ref unit, ref dto, ref iva));
            double tipo = 0, imp = 0; string motivo = "";
            f.Get_Invoices_InvoiceTax(ref tipo);
            Assert.Equal(21, tipo);
            f.Get_Invoices_Descuento(0, ref motivo, ref tipo, ref imp);
            Assert.Equal(new object[] { "Pronto pago", 10.0, 100.0 }, new object[] { motivo, tipo, imp });
        }

        [Fact]
        public void CorrectiveInvoiceKeepsItsCorrectionData()
        {
            f.Set_FileHeader("RE", "R2024-002", -121, 0);
            f.Set_Invoices_InvoiceHeader("R2024-002", true, "F2023-117", "20231201", 10, 2, "Precio unitario mal aplicado");
            f.SaveFacturaXML(file);

            XElement corrective = XDocument.Load(file).Root.Element("Invoices").Element("Invoice").Element("InvoiceHeader").Element("Corrective");
            Assert.Equal(new[] { "F2023-117", "10", "Detalle Operación", "2023-12-01", "02", "Rectificación por diferencias", "Precio unitario mal aplicado" },
                corrective.Elements().Select(e => e.Value));
            f.GetFacturaXML(file);
            string num = "", mas = ""; bool rectif = false, emitida = true; int motivo = 0, metodo = 0;
            f.Get_Invoices_InvoiceHeader(ref num, ref rectif, ref motivo, ref metodo, ref mas);
            f.Get_FileHeader(ref emitida, ref mas);
            Assert.Equal(new object[] { "R2024-002", true, 10, 2, false }, new object[] { num, rectif, motivo, metodo, emitida });
        }

        [Fact]
        public void InvoiceTaxIsGivenOnlyWhenAllLinesHaveOneRate()
        {
            f.Set_FileHeader("EM", "F3", 0, 0);
            f.Set_Invoices_InvoiceHeader("F3", false, "", "", 0, 0, "");
            f.Set_Invoices_InvoiceLine(0, "", "UD", "Puerta", 1, 100, 100);
            f.Set_Invoices_TaxesLine(0, 21, 100, 21);
            f.Set_Invoices_InvoiceLine(1, "", "UD", "Vivienda", 1, 1000, 1000);
            f.Set_Invoices_TaxesLine(0, 10, 1000, 100);
            f.SaveFacturaXML(file);
            f.GetFacturaXML(file);
            double iva = -1;
            Assert.Equal(1, f.Get_Invoices_InvoiceTax(ref iva));
            Assert.Equal(0, iva);
        }

        [Fact]
        public void IssueDateNotAsYyyyMMddIsReportedAndLeftUnset()
        {
            f.Set_FileHeader("EM", "F4", 0, 0);
            f.Set_Invoices_InvoiceHeader("F4", false, "", "", 0, 0, "");
            Assert.Equal(new[] { "GetDateTime" }, Dialogs.Closing(() => f.Set_Invoices_InvoiceIssueData("15/01/2024")));
            string fecha = "";
            f.Get_Invoices_InvoiceIssueData(ref fecha);
            Assert.Equal("00010101", fecha);
        }

        [Fact]
        public void MissingFileIsNotReadAndShowsNothing()
        {
            int ret = -1;
            Assert.Empty(Dialogs.Closing(() => ret = f.GetFacturaXML(file)));
            Assert.Equal(0, ret);
        }
    }
}
