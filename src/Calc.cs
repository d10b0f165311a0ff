using System;
using System.Windows.Forms;

namespace UtilNET
{
    /// <summary>
    /// Grupo de funciones de cálculo y expresión
    /// </summary>
    public class Calc
    {
        public const int s_c = 2;

        public const int DCOD = 16;
        public const int DCOD1 = 17;

        public const int LMAX = 32101;
        public const int LMAX1 = 32102;
        public const int DMAX = 256;
        public const int NDESC = 4;

        public const int TPAR = 10;
        public const int NUMERO_PAR_MAX = 10;

        public const int ITEMPAR = 62;

        public const int CORRECTO = 0;
        public const int ERRONEO = -1;

        public const int C_INIREG = 126;
        public const int C_SCAMPO = 124;
        public const int C_BACKSL = 92;

        public const int TIPOELE_SIN = 0;
        public const int TIPOELE_MDO = 1;
        public const int TIPOELE_MAQ = 2;
        public const int TIPOELE_MAT = 3;
        public const int TIPOELE_CAR = 4;
        public const int TIPOELE_RES = 5;
        /// <summary>
        /// TIPOELE_DSC uses the same value as TIPOELE_CAP, so the two cannot be told apart by
        /// value.
        /// </summary>
        public const int TIPOELE_CAP = 20;
        public const int TIPOELE_AUX = 21;
        public const int TIPOELE_DSC = 20;

        public const int POR_PARTIDAS = 0;
        public const int POR_ELEMENTALES = 1;
        public const int POR_UNIDADES = 2;

        public const int POR_CODIGO = 0;
        public const int POR_IMPORTE = 1;
        public const int POR_TEXTO = 2;

        #region 3_gest.c /// Funciones públicas del fichero de la aplicación 3_gest.c

        /// <summary>
        /// Indica la primera posición del caracter # en un código de tarifa que termina en #, o -1 en caso contrario
        /// </summary>
        public static int cod_cap(String Codigo)
        {
            int i = -1;

            try
            {
                // A null code throws on Length, and the catch then returns -1.
                if (Codigo.Length == 0) return (-1);

                i = Codigo.IndexOf('#');

                // A '#' only counts when the code also ends in '#'; for "A#B#" the result is 1,
                // and for "A#B" it is -1.
                if (i == -1 || (i >= 0 && !Codigo.EndsWith("#")))
                {
                    i = -1;
                }
            }
            catch{}

            return (i);
        }

        /// <summary>
        /// Responde con true si el código es un código de capítulo
        /// </summary>
        public static bool IsCap(String Codigo)
        {
            try
            {
                if (cod_cap(Codigo) >= 0) return (true);
            }
            catch { }

            return (false);
        }

        /// <summary>
        /// Indica la primera posición del caracter % o el caracter & en un código de tarifa o -1 en caso de que no exista
        /// </summary>
        public static int cod_aux(String Codigo)
        {
            int i = -1;

            try
            {
                if (Codigo.Length == 0) return (-1);

                i = Codigo.IndexOf('%');
                // '%' takes precedence, so for "A&B%" the result is 3, the position of '%', not
                // that of '&'.
                if (i == -1) i = Codigo.IndexOf('&');
            }
            catch { }

            return (i);

        }

        /// <summary>
        /// Informa si un código termina con un '##' o un '#' en caso positivo es un código de primer nivel
        /// </summary>
        public static bool is_cod_first(String Codigo)
        {
            try
            {
                // A single "#" counts as first level, while a code ending in one '#' after other
                // characters does not; a null code gives false.
                if (Codigo.EndsWith("##") || Codigo == "#")
                {
                    return (true);
                }
            }
            catch { }

            return (false);
        }

        public static  bool IsParametrico(String Codigo)
        {
            try
            {
                // Only a '$' at the end of the code counts; for "A$B" the result is false.
                if (Codigo.EndsWith("$"))
                {
                    return (true);
                }
            }
            catch { }

            return (false);
        }

        /// <summary>
        /// Indica la primera posición del caracter * o el caracter ? en un código de tarifa o -1 en caso de que no exista
        /// </summary>
        public static int cod_dir(String Codigo)
        {
            int i = -1;

            try
            {
                if (Codigo.Length == 0) return (-1);

                i = Codigo.IndexOf('*');
                // '*' takes precedence over '?', in the same way as cod_aux.
                if (i == -1) i = Codigo.IndexOf('?');
            }
            catch { }

            return (i);

        }


        #endregion 3_gest.c
    }
}
