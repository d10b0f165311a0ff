/*
 * Holds the settings for one SQL Server connection (server, database, credentials,
 * integrated-security flag, SQL version, plus file, size and option values) behind properties, and
 * owns a SqlConnection. The setters for database name, user, password and server reject any value
 * containing a semicolon. AsignarCadenaConexion builds cnn's connection string from the stored
 * fields, so call it after setting them and before Verificar, which test-opens the connection.
 * Changing a field later does not reach cnn until AsignarCadenaConexion runs again.
 */
using System;
using System.Data.SqlClient;

namespace UtilNET
{
public class dbSrc_C
{   
    const int TIPO_DB_SQL = 2;
    public static string m_password = "<PASSWORD>";

    /// <summary>
    /// Creates the connection with no connection string and resets every setting. These assignments
    /// run after the field initializers, so they win: V_SQL ends as 2014, not 2005.
    /// </summary>
    public dbSrc_C()
    {
        cnn = new SqlConnection();
        strObra = "";
        strDatabaseName = "";
        strUserName = "";
        strPassword = "";
        strServidor = "";
        IsSSPI = true;
        V_SQL = 2014;
        // 2 is the same value as TIPO_DB_SQL.
        TIPO_DB = 2;
        NUM_ID = 0;
        strCarpeta = "";
        VALSIZE_DB = 0;
        VALSIZE_ALL = 0;
        VALNumArchivos = 0;
        AlmDatos_DB = true;
        IsDemo = false;
        // Both option objects start as null until a caller assigns OPC or OPC_USU_WEB.
        opcarch = (dbGeneral.OpcArch)(null);
        opcUsuarioWeb = (dbGeneralUsuarioWeb.OpcUsuarioWeb)(null);
        pLibDLL = new IntPtr(0);
    }

    ~dbSrc_C()
    {
    }

    public SqlConnection cnn;

    /// <summary>Asigna la cadena de conexión.</summary>
    public void AsignarCadenaConexion()
    {
        // Copies the current server, database, credential, SSPI and version fields into cnn. Later
        // property changes do not reach cnn until this runs again.
        cnn.ConnectionString = dbUtil.GetCadenaConexion(false, strDatabaseName, strServidor, IsSSPI, strUserName, strPassword, V_SQL);
    }

    public string Obra
    {
        get
        {
            return strObra;
        }

        set
        {
            strObra = value;
        }
    }

    public string DatabaseName
    {
        get
        {
            return strDatabaseName;
        }

        set
        {
            // A semicolon separates key=value pairs in a connection string, so a value containing
            // one could add or override keywords once GetCadenaConexion combines it. Rejecting it
            // here keeps each value as a single setting.
            if (value.IndexOf(";") >= 0)
            {
                throw new Exception("Nombre de base de datos no válido");
            }

            strDatabaseName = value;
        }
    }

    public string Usuario
    {
        get
        {
            return strUserName;
        }

        set
        {
            // Same semicolon rule as DatabaseName, for the user name.
            if (value.IndexOf(";") >= 0)
            {
                throw new Exception("Nombre de usuario no válido");
            }

            strUserName = value;
        }
    }

    public string Contraseña
    {
        get
        {
            return strPassword;
        }

        set
        {
            // Same semicolon rule, applied to the password.
            if (value.IndexOf(";") >= 0)
            {
                throw new Exception("Contraseña no válida");
            }

            strPassword = value;
        }
    }

    public string Servidor
    {
        get
        {
            return strServidor;
        }

        set
        {
            // Same semicolon rule, applied to the server name.
            if (value.IndexOf(";") >= 0)
            {
                throw new Exception("Servidor no válido");
            }

            strServidor = value;
        }
    }

    public bool SSPI
    {
        get
        {
            return IsSSPI;
        }

        set
        {
            IsSSPI = value;
        }
    }

    public int SQL
    {
        get
        {
            return V_SQL;
        }

        set
        {
            V_SQL = value;
        }
    }

    public string Carpeta
    {
        get
        {
            return strCarpeta;
        }

        set
        {
            strCarpeta = value;
        }
    }

    public int T_DB
    {
        get
        {
            return TIPO_DB;
        }

        set
        {
            TIPO_DB = value;
        }
    }

    public int idArchivo
    {
        get
        {
            return NUM_ID;
        }

        set
        {
            NUM_ID = value;
        }
    }

    public int SIZE_DB
    {
        get
        {
            return VALSIZE_DB;
        }

        set
        {
            VALSIZE_DB = value;
        }
    }

    public int SIZE_ALL
    {
        get
        {
            return VALSIZE_ALL;
        }

        set
        {
            VALSIZE_ALL = value;
        }
    }

    public int NumArchivos
    {
        get
        {
            return VALNumArchivos;
        }

        set
        {
            VALNumArchivos = value;
        }
    }

    public bool AlmDatos
    {
        get
        {
            return AlmDatos_DB;
        }

        set
        {
            AlmDatos_DB = value;
        }
    }

    public bool DEMO
    {
        get
        {
            return IsDemo;
        }

        set
        {
            IsDemo = value;
        }
    }

    public dbGeneral.OpcArch OPC
    {
        get
        {
            return opcarch;
        }

        set
        {
            opcarch = value;
        }
    }

    public dbGeneralUsuarioWeb.OpcUsuarioWeb OPC_USU_WEB
    {
        get
        {
            return opcUsuarioWeb;
        }

        set
        {
            opcUsuarioWeb = value;
        }
    }

    public IntPtr pLib
    {
        get
        {
            return pLibDLL;
        }

        set
        {
            pLibDLL = value;
        }
    }

    /// <summary>Intentar abrir conexión.</summary>
    public bool Verificar()
    {
        // Returns true only if Open succeeded. Any exception, including one from an unset
        // connection string, is passed to Util.MessageError and becomes false rather than
        // propagating.
        bool bConexion = false;

        try
        {
            cnn.Open();
            bConexion = true;
        }
        catch (Exception ex)
        {
            Util.MessageError(ex, true);
        }
        finally
        {
            // Open may have thrown and left the connection closed, so close only when it is
            // actually open. A successful test also closes it, leaving cnn closed either way.
            if (cnn.State == System.Data.ConnectionState.Open)
            {
                cnn.Close();
            }
        }

        return bConexion;
    }

    private string strObra = "";
    private string strDatabaseName = "";
    private string strUserName = "";
    private string strPassword = "";
    private string strServidor = "";
    private bool IsSSPI = true;
    /// <summary>
    /// Overwritten to 2014 by the constructor body.
    /// </summary>
    private int V_SQL = 2005;
    private int NUM_ID;
    private string strCarpeta = "";
    /// <summary>
    /// Initialised from the constant, then set again by the constructor.
    /// </summary>
    private int TIPO_DB = TIPO_DB_SQL;
    private int VALSIZE_DB;
    private bool AlmDatos_DB = true;
    private int VALSIZE_ALL;
    private int VALNumArchivos;
    private bool IsDemo;
    private dbGeneral.OpcArch opcarch;
    private dbGeneralUsuarioWeb.OpcUsuarioWeb opcUsuarioWeb;
    private IntPtr pLibDLL = new IntPtr(0);
}
}
