using System;
using System.Data.OleDb;
using System.Security.Cryptography;
using System.Xml;

namespace UtilNET
{
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ccc.gr/webservices1/ ")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.InteropServices.GuidAttribute("1A158FDB-9B2B-4528-9A6E-B9BD1726A208")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class CuadroMando
    {
        private string m_Obra;
        private string m_Carpeta;
        private string m_GUID;

        // Datos cliente
        private string m_NIF;
        private string m_Nombre;
        private string m_Direccion;
        private string m_Municipio;
        private string m_CP;
        private string m_Provincia;
        private string m_Pais;
        private string m_Telefono;
        private string m_Email;

        // Datos generales
        private double m_Entrada;
        private double m_Entrega;
        private string m_Observaciones;

        private string m_JefeObra;
        private string m_Tipo;

        private string m_Variable1;
        private string m_Variable2;
        private string m_Variable3;
        private string m_Variable4;
        private string m_Variable5;
        private string m_Variable6;
        private string m_Variable7;
        private string m_Variable8;
        private string m_Variable9;
        private string m_Variable10;

        private string m_Variable11;
        private string m_Variable12;
        private string m_Variable13;
        private string m_Variable14;
        private string m_Variable15;
        private string m_Variable16;
        private string m_Variable17;
        private string m_Variable18;
        private string m_Variable19;
        private string m_Variable20;

        // Datos obra
        private double m_PtoTotal;
        private double m_PtoTotalAA;
        private double m_PtoTotalBB;
        private double m_PtoTotalCC;
        private double m_PtoTotalDD;

        private double m_PtoEjec;
        private double m_PtoEjecAA;
        private double m_PtoEjecBB;
        private double m_PtoEjecCC;
        private double m_PtoEjecDD;

        private double m_ManoObra;
        private double m_Maquinaria;
        private double m_Materiales;
        private double m_Subcontratas;
        private double m_Industriales;
        private double m_ObjetivoCoste;

        // Mensuales Obra
        private double m_Produccion;
        private double m_Certificacion;

        private double m_Coste;
        private double m_CosteMaterial;
        private double m_CosteManoObra;
        private double m_CosteMaquinaria;
        private double m_CosteSubcontratas;
        private double m_CosteIndustriales;

        // Fecha
        private int m_Mes;
        private int m_Ano;

        public string Obra {
            get { return m_Obra; }
            set { m_Obra = value; }
        }

        public string Carpeta {
            get { return m_Carpeta; }
            set { m_Carpeta = value; }
        }

        public string GUID {
            get { return m_GUID; }
            set { m_GUID = value; }
        }

        public string NIF {
            get { return m_NIF; }
            set { m_NIF = value; }
        }
        public string Nombre {
            get { return m_Nombre; }
            set { m_Nombre = value; }
        }
        public string Direccion {
            get { return m_Direccion; }
            set { m_Direccion = value; }
        }
        public string Municipio {
            get { return m_Municipio; }
            set { m_Municipio = value; }
        }
        public string CP {
            get { return m_CP; }
            set { m_CP = value; }
        }
        public string Provincia {
            get { return m_Provincia; }
            set { m_Provincia = value; }
        }
        public string Pais {
            get { return m_Pais; }
            set { m_Pais = value; }
        }
        public string Telefono {
            get { return m_Telefono; }
            set { m_Telefono = value; }
        }
        public string Email {
            get { return m_Email; }
            set { m_Email = value; }
        }

        public double Entrada {
            get { return m_Entrada; }
            set { m_Entrada = value; }
        }
        public double Entrega {
            get { return m_Entrega; }
            set { m_Entrega = value; }
        }
        public string Observaciones {
            get { return m_Observaciones; }
            set { m_Observaciones = value; }
        }

        public string JefeObra {
            get { return m_JefeObra; }
            set { m_JefeObra = value; }
        }
        public string Tipo {
            get { return m_Tipo; }
            set { m_Tipo = value; }
        }

        public string Variable1 {
            get { return m_Variable1; }
            set { m_Variable1 = value; }
        }
        public string Variable2 {
            get { return m_Variable2; }
            set { m_Variable2 = value; }
        }
        public string Variable3 {
            get { return m_Variable3; }
            set { m_Variable3 = value; }
        }
        public string Variable4 {
            get { return m_Variable4; }
            set { m_Variable4 = value; }
        }
        public string Variable5 {
            get { return m_Variable5; }
            set { m_Variable5 = value; }
        }
        public string Variable6 {
            get { return m_Variable6; }
            set { m_Variable6 = value; }
        }
        public string Variable7 {
            get { return m_Variable7; }
            set { m_Variable7 = value; }
        }
        public string Variable8 {
            get { return m_Variable8; }
            set { m_Variable8 = value; }
        }
        public string Variable9 {
            get { return m_Variable9; }
            set { m_Variable9 = value; }
        }
        public string Variable10 {
            get { return m_Variable10; }
            set { m_Variable10 = value; }
        }
        public string Variable11 {
            get { return m_Variable11; }
            set { m_Variable11 = value; }
        }
        public string Variable12 {
            get { return m_Variable12; }
            set { m_Variable12 = value; }
        }
        public string Variable13 {
            get { return m_Variable13; }
            set { m_Variable13 = value; }
        }
        public string Variable14 {
            get { return m_Variable14; }
            set { m_Variable14 = value; }
        }
        public string Variable15 {
            get { return m_Variable15; }
            set { m_Variable15 = value; }
        }
        public string Variable16 {
            get { return m_Variable16; }
            set { m_Variable16 = value; }
        }
        public string Variable17 {
            get { return m_Variable17; }
            set { m_Variable17 = value; }
        }
        public string Variable18 {
            get { return m_Variable18; }
            set { m_Variable18 = value; }
        }
        public string Variable19 {
            get { return m_Variable19; }
            set { m_Variable19 = value; }
        }
        public string Variable20 {
            get { return m_Variable20; }
            set { m_Variable20 = value; }
        }

        public double PtoTotal {
            get { return m_PtoTotal; }
            set { m_PtoTotal = value; }
        }
        public double PtoTotalAA {
            get { return m_PtoTotalAA; }
            set { m_PtoTotalAA = value; }
        }
        public double PtoTotalBB {
            get { return m_PtoTotalBB; }
            set { m_PtoTotalBB = value; }
        }
        public double PtoTotalCC {
            get { return m_PtoTotalCC; }
            set { m_PtoTotalCC = value; }
        }
        public double PtoTotalDD {
            get { return m_PtoTotalDD; }
            set { m_PtoTotalDD = value; }
        }

        public double PtoEjec {
            get { return m_PtoEjec; }
            set { m_PtoEjec = value; }
        }
        public double PtoEjecAA {
            get { return m_PtoEjecAA; }
            set { m_PtoEjecAA = value; }
        }
        public double PtoEjecBB {
            get { return m_PtoEjecBB; }
            set { m_PtoEjecBB = value; }
        }
        public double PtoEjecCC {
            get { return m_PtoEjecCC; }
            set { m_PtoEjecCC = value; }
        }
        public double PtoEjecDD {
            get { return m_PtoEjecDD; }
            set { m_PtoEjecDD = value; }
        }

        public double ManoObra {
            get { return m_ManoObra; }
            set { m_ManoObra = value; }
        }
        public double Maquinaria {
            get { return m_Maquinaria; }
            set { m_Maquinaria = value; }
        }
        public double Materiales {
            get { return m_Materiales; }
            set { m_Materiales = value; }
        }
        public double Subcontratas {
            get { return m_Subcontratas; }
            set { m_Subcontratas = value; }
        }
        public double Industriales {
            get { return m_Industriales; }
            set { m_Industriales = value; }
        }
        public double ObjetivoCoste {
            get { return m_ObjetivoCoste; }
            set { m_ObjetivoCoste = value; }
        }

        public double Produccion {
            get { return m_Produccion; }
            set { m_Produccion = value; }
        }
        public double Certificacion {
            get { return m_Certificacion; }
            set { m_Certificacion = value; }
        }

        public double Coste {
            get { return m_Coste; }
            set { m_Coste = value; }
        }
        public double CosteMaterial {
            get { return m_CosteMaterial; }
            set { m_CosteMaterial = value; }
        }
        public double CosteManoObra {
            get { return m_CosteManoObra; }
            set { m_CosteManoObra = value; }
        }
        public double CosteMaquinaria {
            get { return m_CosteMaquinaria; }
            set { m_CosteMaquinaria = value; }
        }
        public double CosteSubcontratas {
            get { return m_CosteSubcontratas; }
            set { m_CosteSubcontratas = value; }
        }
        public double CosteIndustriales {
            get { return m_CosteIndustriales; }
            set { m_CosteIndustriales = value; }
        }

        public int Mes {
            get { return m_Mes; }
            set { m_Mes = value; }
        }
        public int Ano {
            get { return m_Ano; }
            set { m_Ano = value; }
        }
    }
}
