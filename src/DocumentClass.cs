/*
 * Keeps a COM-visible list of Documento records and a color helper. SetDoc and SetListDoc append
 * to m_docs and GetListDoc copies it out, while GetDocs builds a fixed array that never touches
 * that list.
 */
namespace UtilNET;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Runtime.CompilerServices;
using Microsoft.Office.Interop.Outlook;
[Guid("EAB0860D-0807-4694-8DAD-75E948C72ECD")]
[ComVisible(true)]
public class DocumentClass : IDocumento
{
    public List<Documento> m_docs = new List<Documento>();
    
    public DocumentClass()
    {
    }
    public Documento[] GetDocs()
    {
        Documento d1 = new Documento();
        d1.NumID = 10;
        d1.Title = "Titulo1";
        Documento d2 = new Documento();
        d2.NumID = 20;
        d2.Title = "Titulo2";
        Documento d3 = new Documento();
        d3.NumID = 30;
        d3.Title = "Titulo3";

        // Five entries but only three objects: positions 3 and 4 reuse d1 and d2, so editing one
        // changes its twin.
        Documento[] d = { d1, d2, d3,d1,d2};
        return (d);
    }

    public void SetDoc(Documento d)
    {
        m_docs.Add(d);
    }
    public void SetListDoc(int id,string Title)
    {
        Documento dd = new Documento();
        dd.NumID = id;
        dd.Title = Title;
        m_docs.Add(dd);
    }
    public Documento[] GetListDoc()
    {
        return (m_docs.ToArray());
    }
}
public class ColorUtils
{
    public static Color GetLightColor(Color colorBase, int a, int r, int g, int b)
    {
        int a2 = (int)colorBase.A;
        int r2 = (int)colorBase.R;
        int g2 = (int)colorBase.G;
        int b2 = (int)colorBase.B;
        // Each channel is the base plus the offset, clamped to 0..255. For example, base R 200
        // with r 80 gives 255, and base 10 with r -30 gives 0.
        a = ((a + a2 > 255) ? 255 : Math.Max(a + a2, 0));
        r = ((r + r2 > 255) ? 255 : Math.Max(r + r2, 0));
        g = ((g + g2 > 255) ? 255 : Math.Max(g + g2, 0));
        b = ((b + b2 > 255) ? 255 : Math.Max(b + b2, 0));
        return Color.FromArgb(a, r, g, b);
    }
}
