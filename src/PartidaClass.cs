/*
 * Holds a COM-visible list of Partida items and runs an import dialog over a caller-supplied
 * window handle. ImportarSQL passes the dialog this instance, the target path and the BC3 flag,
 * then shows it modally. On OK it copies the two settings back and reports the list count. Any
 * exception is swallowed and yields 0.
 */
namespace UtilNET;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using System.Windows.Forms;


[ComVisible(true)]
[Guid("76BD22B6-72DB-47F0-8F22-E3DD47B2F4BD")]
public class PartidaClass : IPartida
{
    public List<Partida> m_part = new List<Partida>();
    string ArchDestino = "";
    bool GenBC3 = true;
    public string m_ArchDestino
    {
        get
        {
            return this.ArchDestino;
        }
        set
        {
            this.ArchDestino = value;
        }
    }
    public bool m_GenBC3
    {
        get
        {
            return this.GenBC3;
        }
        set
        {
            this.GenBC3 = value;
        }
    }

    public void SetPartida(Partida part)
    {
        m_part.Add(part);
    }

    public void VaciaPartida()
    {
        m_part.Clear();
    }

    public Partida[] GetListPartidas()
    {
        return m_part.ToArray();
    }

    public Partida GetPartida(int index)
    {
        // Indexes the list directly, so an index outside 0..Count-1 throws
        // ArgumentOutOfRangeException.
        return m_part[index];
    }

    public int GetNumPartidas()
    {
        return m_part.Count;
    }

    public int ImportarSQL(IntPtr hWndParent)
    {
        // Stays 0 unless the dialog returns OK, so a cancel and a failure both report no items.
        int _NumPartidas = 0;
        try
        {
            ImportSQLServer Frm = new ImportSQLServer();
            Frm.m_GenBC3 = m_GenBC3;
            Frm.m_ArchDestino = m_ArchDestino;
            Frm.mPart = this;
            WindowWrapper iwin32Window = new WindowWrapper(hWndParent);
            Control hostedFrom = Control.FromHandle(hWndParent);
            Frm.Parent = hostedFrom;
            if (Frm.ShowDialog(iwin32Window) == DialogResult.OK)
            {
                m_GenBC3 = Frm.m_GenBC3;
                m_ArchDestino = Frm.m_ArchDestino;
                // Counts the whole list, including items left from earlier calls unless
                // VaciaPartida cleared them.
                _NumPartidas = GetNumPartidas();
            };
        }
        catch
        {
        }
        return _NumPartidas;
    }
    //------------------------------------------------------------------------------------
    //Conseguir hwnd
    public class WindowWrapper : System.Windows.Forms.IWin32Window
    {
        private IntPtr _hwnd;
        public WindowWrapper(IntPtr handle)
        {
            _hwnd = handle;
        }

        public IntPtr Handle
        {
            get { return _hwnd; }
        }
    }
}
