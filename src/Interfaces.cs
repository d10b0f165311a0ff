/*
 * Declares three COM-visible interfaces, each with a fixed GUID so that host code built against
 * them keeps finding the same interface identity. One covers the partida list and its SQL import,
 * one saves or deletes a Lista record, and one covers the control-panel (CuadroMando) list and its
 * storage for each level.
 */
using System;
using System.Runtime.InteropServices;

namespace UtilNET
{
    /// <summary>Interfaz COM de PartidaClass</summary>
    [ComVisible(true)]
    [Guid("0F3C2B8E-5E7A-4C1D-9B6A-2D4E8F1A7C35")]
    public interface IPartida
    {
        string m_ArchDestino { get; set; }
        bool m_GenBC3 { get; set; }
        void SetPartida(Partida part);
        void VaciaPartida();
        Partida[] GetListPartidas();
        Partida GetPartida(int index);
        int GetNumPartidas();
        int ImportarSQL(IntPtr hWndParent);
    }

    /// <summary>Interfaz COM de Lista</summary>
    [ComVisible(true)]
    [Guid("6B1E9D47-3A2C-4F85-8E0B-71C5D2A94F16")]
    public interface ILista
    {
        bool Borrar();
        bool Guardar();
    }

    /// <summary>Interfaz COM de CuadroMandoClass</summary>
    [ComVisible(true)]
    [Guid("3E7D5A21-9C48-4B6F-A0D3-58F2C1E6B904")]
    public interface ICuadroMando
    {
        void SetCM(CuadroMando cm);
        void VaciaCM();
        CuadroMando[] GetListCM();
        void AlmacenaCM(string Nivel);
    }
}
