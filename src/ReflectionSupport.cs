namespace UtilNET
{
    /// <summary>
    /// Objeto seleccionado sobre el que se trabaja por reflexión
    /// </summary>
    public class ReflectionSupport
    {
        private readonly object objeto;

        public ReflectionSupport(object selectedObject)
        {
            objeto = selectedObject;
        }
    }
}
