namespace UtilNET;
using System.Runtime.InteropServices;

/// <summary>
/// COM data item of DocumentClass: one document's id and title.
/// </summary>
[ComVisible(true)]
[Guid("1B1F2156-AB47-4BD4-9056-D287B8A830C7")]
[ClassInterface(ClassInterfaceType.AutoDual)]
public class Documento
{
    public int NumID { get; set; }
    public string Title { get; set; }
}

/// <summary>
/// COM interface of DocumentClass.
/// </summary>
[ComVisible(true)]
[Guid("7BD6B3C6-A8A3-4FC7-A659-F60DE07ADD98")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IDocumento
{
    Documento[] GetDocs();
    void SetDoc(Documento d);
    void SetListDoc(int id, string Title);
    Documento[] GetListDoc();
}
