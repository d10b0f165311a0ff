namespace UtilNET;
using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.webservices.example/webservices1/ ")]
[System.SerializableAttribute()]
[System.Runtime.InteropServices.GuidAttribute("0AA66483-E474-48AC-82C7-275A34E0DAE0")]
[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
[System.Runtime.InteropServices.ComVisibleAttribute(true)]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]	
public class Partida
{

    private string m_CodPartida;

    private string m_CodPrecio;

    private string m_Ud;

    private string m_Resumen;

    private string m_Descrip;

    private double m_Cantidad;

    private double m_Unitario;

    public string CodPartida
    {
        get
        {
            return this.m_CodPartida;
        }
        set
        {
            this.m_CodPartida = value;
        }
    }

    public string CodPrecio
    {
        get
        {
            return this.m_CodPrecio;
        }
        set
        {
            this.m_CodPrecio = value;
        }
    }

    public string Ud
    {
        get
        {
            return this.m_Ud;
        }
        set
        {
            this.m_Ud = value;
        }
    }

    public string Resumen
    {
        get
        {
            return this.m_Resumen;
        }
        set
        {
            this.m_Resumen = value;
        }
    }

    public string Descrip
    {
        get
        {
            return this.m_Descrip;
        }
        set
        {
            this.m_Descrip = value;
        }
    }

    public double Cantidad
    {
        get
        {
            return this.m_Cantidad;
        }
        set
        {
            this.m_Cantidad = value;
        }
    }

    public double Unitario
    {
        get
        {
            return this.m_Unitario;
        }
        set
        {
            this.m_Unitario = value;
        }
    }
}
