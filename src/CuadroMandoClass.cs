/*
 * Gathers CuadroMando records in memory and writes them into a pair of database tables chosen by a
 * level suffix. Callers add records with SetCM, then call AlmacenaCM, and can empty the list with
 * VaciaCM before the next batch. AlmacenaCM keys its work on the GUID of the first record: it
 * deletes that GUID's rows in "Datos"+Nivel, inserts one row per record, then saves a summary row
 * in "Obras"+Nivel stamped with the current time. One connection is shared by all three steps and
 * closed at the end.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;

namespace UtilNET
{
    [System.Runtime.InteropServices.GuidAttribute("B56F32D0-9F62-4116-9E21-39B51A346BC0")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class CuadroMandoClass : ICuadroMando
    {
        /// <summary>
        /// Public field, so callers can also change the batch directly; the foreach in AlmacenaCM
        /// inserts rows in list order.
        /// </summary>
        public List<CuadroMando> m_cm = new List<CuadroMando>();

        public CuadroMandoClass() {
        }

        public void SetCM(CuadroMando cm) {
            this.m_cm.Add(cm);
        }

        public void VaciaCM() {
            this.m_cm.Clear();
        }

        /// <summary>
        /// ToArray builds a new array on each call, but its elements are the same CuadroMando
        /// objects held in the list.
        /// </summary>
        public CuadroMando[] GetListCM() {
            return this.m_cm.ToArray();
        }

        /// <summary>
        /// Nivel is appended to both table names, so "A" targets "DatosA" and "ObrasA". Errors are
        /// reported through Util.MessageError instead of being thrown to the caller.
        /// </summary>
        public void AlmacenaCM(string Nivel) {
            OleDbConnection cnn = null;
            try {
                // An empty batch returns before any connection is created.
                if (this.m_cm.Count == 0) return;

                // Only the first record's GUID decides which rows are deleted and which summary
                // row is written; records carrying other GUIDs are still inserted. A null GUID
                // makes Length throw, and the outer catch reports it.
                String GUID = m_cm[0].GUID;
                if (GUID.Length == 0) return;

                CM.DataHelper dh = new CM.DataHelper(CM.GetNameBaseCM());
                cnn = dh.cnn;

                // Opened once here and handed to every DatCM and ObrasCM object below.
                cnn.Open();
                // A failure while deleting is ignored so the inserts still run.
                try { // Borra si existía
                    CM.DataHelper.DatCM dm = new CM.DataHelper.DatCM(cnn, "Datos" + Nivel, GUID);
                    dm.Borrar();
                }
                catch {
                }

                // Inserta
                try {
                    // The try wraps the whole loop, so the first record that fails stops the rest,
                    // while rows already saved stay in the table.
                    foreach (CuadroMando cm in this.m_cm) {
                        // New rows get an empty GUID in the constructor, unlike the delete step.
                        // Entrada and Entrega go through DateTime.FromOADate, which throws for
                        // values outside its range. Fecha joins the year padded to four digits
                        // with the month padded to two: Ano 12 and Mes 5 give "001205".
                        CM.DataHelper.DatCM reg = new CM.DataHelper.DatCM(cnn, "Datos" + Nivel, string.Empty) {
                            Obra = cm.Obra,
                            Carpeta = cm.Carpeta,
                            GUID = cm.GUID,

                            Entrada = DateTime.FromOADate(cm.Entrada),
                            Entrega = DateTime.FromOADate(cm.Entrega),
                            Observaciones = cm.Observaciones,
                            JefeObra = cm.JefeObra,
                            Tipo = cm.Tipo,
                            Variable1 = cm.Variable1,
                            Variable2 = cm.Variable2,
                            Variable3 = cm.Variable3,
                            Variable4 = cm.Variable4,
                            Variable5 = cm.Variable5,
                            Variable6 = cm.Variable6,
                            Variable7 = cm.Variable7,
                            Variable8 = cm.Variable8,
                            Variable9 = cm.Variable9,
                            Variable10 = cm.Variable10,
                            Variable11 = cm.Variable11,
                            Variable12 = cm.Variable12,
                            Variable13 = cm.Variable13,
                            Variable14 = cm.Variable14,
                            Variable15 = cm.Variable15,
                            Variable16 = cm.Variable16,
                            Variable17 = cm.Variable17,
                            Variable18 = cm.Variable18,
                            Variable19 = cm.Variable19,
                            Variable20 = cm.Variable20,

                            NIF = cm.NIF,
                            Nombre = cm.Nombre,
                            Direccion = cm.Direccion,
                            Municipio = cm.Municipio,
                            CP = cm.CP,
                            Provincia = cm.Provincia,
                            Pais = cm.Pais,
                            Telefono = cm.Telefono,
                            Email = cm.Email,

                            PtoTotal = cm.PtoTotal,
                            PtoTotalAA = cm.PtoTotalAA,
                            PtoTotalBB = cm.PtoTotalBB,
                            PtoTotalCC = cm.PtoTotalCC,
                            PtoTotalDD = cm.PtoTotalDD,

                            PtoEjec = cm.PtoEjec,
                            PtoEjecAA = cm.PtoEjecAA,
                            PtoEjecBB = cm.PtoEjecBB,
                            PtoEjecCC = cm.PtoEjecCC,
                            PtoEjecDD = cm.PtoEjecDD,

                            ManoObra = cm.ManoObra,
                            Maquinaria = cm.Maquinaria,
                            Materiales = cm.Materiales,
                            Subcontratas = cm.Subcontratas,
                            Industriales = cm.Industriales,
                            ObjetivoCoste = cm.ObjetivoCoste,

                            Produccion = cm.Produccion,
                            Certificacion = cm.Certificacion,

                            Coste = cm.Coste,
                            CosteMaterial = cm.CosteMaterial,
                            CosteManoObra = cm.CosteManoObra,
                            CosteMaquinaria = cm.CosteMaquinaria,
                            CosteSubcontratas = cm.CosteSubcontratas,
                            CosteIndustriales = cm.CosteIndustriales,

                            Mes = cm.Mes,
                            Ano = cm.Ano,
                            Fecha = cm.Ano.ToString("D4") + cm.Mes.ToString("D2")
                        };
                        reg.Guardar();
                    }
                }
                catch (Exception ex) {
                    Util.MessageError(ex, false);
                }

                // Datos de la obra
                try {
                    // Runs even when some inserts failed, and its own errors are swallowed.
                    // Actualizado copies the current time down to whole seconds, dropping the
                    // milliseconds.
                    CM.DataHelper.ObrasCM reg = new CM.DataHelper.ObrasCM(cnn, "Obras" + Nivel, GUID) {
                        Obra = this.m_cm[0].Obra,
                        Carpeta = this.m_cm[0].Carpeta,

                        Actualizado = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second)
                    };

                    reg.Guardar();
                }
                catch {
                }
            }
            catch (Exception ex) {
                Util.MessageError(ex, false);
            }
            finally {
                // cnn stays null if DataHelper could not be built, and stays closed if Open threw,
                // so both conditions are checked before closing.
                if ((cnn != null) && (cnn.State == System.Data.ConnectionState.Open)) {
                    cnn.Close();
                }
            }
        }
    }
}
