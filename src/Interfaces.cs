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
}
