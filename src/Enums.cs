namespace UtilNET
{
    /// <summary>Tipo de territorio (campo Tipo de la tabla Territorios)</summary>
    public enum TerritorioEnum
    {
        Comunidad = 1,
        Provincia = 2,
        Municipio = 3
    }

    /// <summary>Iconos incrustados como Icons.&lt;nombre&gt;.ICO junto al formulario que los usa</summary>
    public enum IconName
    {
        Nota,
        Leido,
        Reminder
    }

    public enum SearchDirectionEnum
    {
        Down,
        Up
    }

    public enum SearchContentEnum
    {
        AnyPartOfField,
        WholeField,
        StartOfField
    }
}
