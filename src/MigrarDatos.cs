/*
 * Copies every row of one table from an Access .mdb file into the same-named dbo table of a SQL
 * Server database, optionally emptying the target first. The source is read by an OleDb data
 * reader that SqlBulkCopy consumes directly. A second OleDb connection to the destination lists
 * the target's columns so that computed ones are left out of the mapping. DeleteData disables
 * constraints and triggers, empties the table, then re-enables them. Exceptions are caught and
 * passed to Util.MessageError.
 */
using System;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace UtilNET
{
	internal class MigrarDatos
	{
		public static void LoadData_MDBToSQL(string NameBase_mdb, string Password, string NameBase_sql, string strTableName, bool DelData)
		{
			OleDbConnection  Cn = null;
			OleDbConnection  Cn2 = null;
			// Doubling "]" keeps the name one bracketed identifier, so "a]b" becomes [dbo].[a]]b].
			string NTbl = "[dbo].[" + EscapeIdentifier(strTableName) + "]";
			
			try
			{
				string strsrcConn = Util.GetCadenaConexion(false, true, NameBase_mdb, "", false, "", Password, false); 

				Util.LoadBaseDatosActual();
				string Server = Util.GetServer();
				bool SSPI = Util.dbSrc.SSPI;
				bool SQL = Util.dbSrc.SQL;
				string Usuario = Util.dbSrc.Usuario;
				string Contraseña = Util.dbSrc.Contraseña;
				string strDestConn = Util.GetCadenaConexion(true, true, NameBase_sql, Server, SSPI, Usuario, Contraseña, SQL);
				// The two destination strings differ only in the second flag: the first feeds the
				// OleDb schema query, this one SqlBulkCopy and DeleteData.
				string strDestConn2 = Util.GetCadenaConexion(true, false, NameBase_sql, Server, SSPI, Usuario, Contraseña, SQL);

				if(DelData==true)
				{
					// Emptying runs before the source is opened, so a later read failure leaves
					// the target empty.
					DeleteData(strDestConn2, NTbl);
				}

				using (Cn = new OleDbConnection(strsrcConn))
				{
					Cn.Open();
					OleDbCommand Cm = new OleDbCommand("SELECT * FROM [" + EscapeIdentifier(strTableName) + "]", Cn);
					Cm.CommandTimeout = 0;
				
					OleDbDataReader dreader = Cm.ExecuteReader();

					// KeepIdentity copies source identity values, and KeepNulls writes nulls
					// instead of column defaults.
					SqlBulkCopy bulkcopy = new SqlBulkCopy(strDestConn2, SqlBulkCopyOptions.KeepIdentity | SqlBulkCopyOptions.TableLock | SqlBulkCopyOptions.KeepNulls);

					Cn2 = new OleDbConnection(strDestConn);
					Cn2.Open();
					// The name is escaped as an identifier, then as a literal, because OBJECT_ID
					// receives it inside a quoted string.
					OleDbCommand Cm2 = new OleDbCommand("SELECT COLUMN_NAME,COLUMNPROPERTY( OBJECT_ID('dbo.[" + EscapeLiteral(EscapeIdentifier(strTableName)) + "]'),COLUMN_NAME,'IsComputed')AS 'IsComputed' "
						+ "FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_SCHEMA = 'dbo' AND TABLE_NAME = '" + EscapeLiteral(strTableName) + "'", Cn2);
					OleDbDataReader dreader2 = Cm2.ExecuteReader();
					while(dreader2.Read())
					{
						// Columns where IsComputed is 1 are skipped because SQL Server cannot
						// write them; the rest map by identical name.
						if(dreader2.GetInt32(1)!=1)
						{
							bulkcopy.ColumnMappings.Add(dreader2.GetString(0), dreader2.GetString(0));
						}
					}
					dreader2.Close();

					bulkcopy.BulkCopyTimeout = 0;
					bulkcopy.DestinationTableName = "dbo.[" + EscapeIdentifier(strTableName) + "]";

					// Rows stream from the source reader into the target here.
					bulkcopy.WriteToServer(dreader);

					dreader.Close();		
				}
			}
			catch(Exception Ex)
			{
				Util.MessageError(Ex, false);
			}
			finally
			{
				if(Cn!=null && Cn.State==System.Data.ConnectionState.Open)
				{
					Cn.Close();
				}
				if(Cn2!=null && Cn2.State==System.Data.ConnectionState.Open)
				{
					Cn2.Close();
				}			             
			}
		}
	
		public static void DeleteData(string strDestConn, string NTbl)
		{
			SqlConnection  Cn = null;
			
			try
			{
				using (Cn = new SqlConnection(strDestConn))
				{
					Cn.Open();
					SqlCommand MyCom = Cn.CreateCommand();
					MyCom.CommandTimeout = 0;

					// An empty name skips all work.
					if(NTbl.Length>0)
					{
						MyCom.CommandText = "ALTER TABLE " + NTbl + " NOCHECK CONSTRAINT ALL";
						MyCom.CommandText = MyCom.CommandText + " ALTER TABLE " + NTbl + " DISABLE TRIGGER ALL";
						MyCom.ExecuteNonQuery();
			
						try
						{
							//Restablecemos los números de identidad de estas tablas.
							MyCom.CommandText = "SELECT OBJECTPROPERTY ( object_id('" + EscapeLiteral(NTbl) + "'),'TableHasForeignRef')";
							// TRUNCATE fails on tables referenced by foreign keys, so DELETE is
							// used there instead.
							if(Convert.ToInt32(MyCom.ExecuteScalar())==1)
							{
								MyCom.CommandText = "DELETE FROM " + NTbl;
							}
							else
							{
								MyCom.CommandText = "TRUNCATE TABLE " + NTbl;
							}
							MyCom.ExecuteNonQuery();				
						}
						catch(Exception Ex)
						{
							// Catching here lets constraints and triggers be re-enabled even when
							// emptying fails.
							Util.MessageError(Ex, true);
						}

                        MyCom.CommandText = "ALTER TABLE " + NTbl + " CHECK CONSTRAINT ALL";
                        MyCom.CommandText = MyCom.CommandText + " ALTER TABLE " + NTbl + " ENABLE TRIGGER ALL";
                        MyCom.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception Ex)
			{
				Util.MessageError(Ex, true);
			}
			finally
			{
				if(Cn!=null && Cn.State==System.Data.ConnectionState.Open)
				{
					Cn.Close();
				}
			}
		}

		private static string EscapeIdentifier(string value)
		{
			return (value ?? string.Empty).Replace("]", "]]");
		}

		private static string EscapeLiteral(string value)
		{
			return (value ?? string.Empty).Replace("'", "''");
		}
	}
}
