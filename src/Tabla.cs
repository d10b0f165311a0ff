/*
 * Builds a Word table as OpenXml elements, one row and cell at a time. Crear resets all state and
 * writes the table properties, AddColumna records column widths in a grid, Fila_Begin opens a row
 * with one empty slot per column, Celda_Begin and Celda_End fill a slot with properties and a
 * paragraph, and Fila_End appends the filled slots in column order. getTable puts the grid in
 * place and hands the table to the caller. Every step catches its own exceptions and reports
 * failure as false.
 */
using System;
using System.Windows.Forms;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace UtilNET
{
	/// <summary>
	/// Tabla - Clase para crear tablas de documentos Word (OpenXml)
	/// 
	/// Creacion, personalizacion y volcado de las tablas
	/// Para usarla hay q hacer lo siguiente:
	///     - Crear la tabla con Crear.
	///     - AddColumna: añadir todas las columnas q vaya a tener la tabla, una ancho_mm de nueva columna
	///     - Fila_Begin : c/vez q se vaya a añadir una nueva fila
	///         - Celda_Begin: añadir cada celda
	///         - Celda_End: para cerrar cada celda
	///     - Fila_End: cerrar la fila
	///     - getTable: cuando se vaya a añadir el contenido al documento.
	/// </summary>
	internal class Tabla
	{
		private Table table1;
		/// <summary>
		/// Kept apart from table1 because rows are appended as they finish, and getTable inserts it
		/// later.
		/// </summary>
		private TableGrid tableGrid1;
		public TableRow tableRow1;
		/// <summary>
		/// One slot per grid column for the open row; a slot stays null for columns covered by a
		/// span or never filled.
		/// </summary>
		private TableCell[] tableCells1;
		private Parrafo parrafo1;
		/// <summary>
		/// Converted width of each column in grid order; Celda_Begin sums these to size spanned
		/// cells.
		/// </summary>
		private System.Collections.Generic.List<int> tableWidthCol = new System.Collections.Generic.List<int>();
		private int nFil, nCol;
		private int filAct, colAct;
		/// <summary>
		/// Set by Crear only when all four outer bits and drawborderinterior are set; Celda_Begin
		/// then writes no per-cell borders.
		/// </summary>
		private bool BorderExterior;    //true if table has outside borders

        #region constructor/destructor
        public Tabla()
		{
			reset();
		}
		/// <summary>
		/// colAct and filAct at -1 mean no cell or row is open.
		/// </summary>
		private void reset()
		{
			table1 = null;
			tableGrid1 = null;
			tableRow1 = null;
            tableCells1 = null;
            tableWidthCol.Clear();
            parrafo1 = null;
			nFil = nCol = 0;
			filAct = colAct = -1;
			BorderExterior = false;
		}
		#endregion
        #region PUBLIC
        /// <summary>
        /// The grid must sit right after the table properties and before the first row, so it is
        /// inserted there rather than appended. Without Crear, table1 is null and null is returned.
        /// </summary>
        public Table getTable()
		{
            try  {
			    //añadir el grid al table antes de retornarlo
			    if( tableGrid1 != null)
				    table1.InsertAfter( tableGrid1, table1.GetFirstChild<TableProperties>() );
            }
            catch{
            }
            return table1;
		}
		public bool Crear( string estiloId="", int borde=0,
			bool firstRow=false, bool lastRow=false, bool firstCol=false, bool lastCol=false, bool margen=true, bool drawborderinterior=true)
		{
			try
			{
				// Discards any earlier table, columns included, so AddColumna must come after
				// Crear.
				reset();
				table1 = new DocumentFormat.OpenXml.Wordprocessing.Table();
				TableProperties tblProp1 = new TableProperties();
				TableWidth tableWidth1 = new TableWidth() { Width = "0", Type = TableWidthUnitValues.Auto };
				// Fixed layout makes Word keep the grid and cell widths rather than fit them to
				// the content.
				TableLayout layout = new TableLayout() { Type = TableLayoutValues.Fixed };
				TableLook tableLook = new TableLook() {
					FirstRow = firstRow, LastRow = lastRow,
					FirstColumn = firstCol, LastColumn = lastCol
				};

				if( estiloId != "" && estiloId != null )
				{
					TableStyle tableStyle = new TableStyle() { Val = estiloId };
					tblProp1.TableStyle = tableStyle;
				}

				// With margen false, the default top, left and right cell margins become zero; the
				// bottom margin is left alone.
				if( ! margen )
				{
					TableCellMarginDefault tableCellMax1 = new TableCellMarginDefault();
					TopMargin t = new TopMargin() { Width = "0", Type = TableWidthUnitValues.Dxa };
					TableCellLeftMargin l = new TableCellLeftMargin() { Width = (short)0, Type = TableWidthValues.Dxa };
					TableCellRightMargin r = new TableCellRightMargin() { Width = (short)0, Type = TableWidthValues.Dxa };
					tableCellMax1.Append(t);
					tableCellMax1.Append(l);
					tableCellMax1.Append(r);
					tblProp1.TableCellMarginDefault = tableCellMax1;
				}

				// Sizes are in eighths of a point as the standard defines them: 12 gives 1.5 pt
				// outer lines and 6 gives 0.75 pt inner lines.
				TableBorders tblBorders = new TableBorders();
				TopBorder tableBorderTop = new TopBorder()
				{
					Val = new EnumValue<BorderValues>( BorderValues.Single ),
					Color = "auto",
					Size = 12U,
					Space = 0U
				};
				LeftBorder tableBorderLeft = new LeftBorder()
				{
					Val = new EnumValue<BorderValues>(BorderValues.Single),
					Color = "auto",
					Size = 12U,
					Space = 0U
				};
				BottomBorder tableBorderBottom = new BottomBorder()
				{
					Val = new EnumValue<BorderValues>(BorderValues.Single),
					Color = "auto",
					Size = 12U,
					Space = 0U
				};
				RightBorder tableBorderRight = new RightBorder()
				{
					Val = new EnumValue<BorderValues>(BorderValues.Single),
					Color = "auto",
					Size = 12U,
					Space = 0U
				};
				InsideHorizontalBorder tableborderH = new InsideHorizontalBorder()
				{
					Val = new EnumValue<BorderValues>(BorderValues.Single),
					Color = "auto",
					Size = 6U,
					Space = 0U
				};
				InsideVerticalBorder tableborderV = new InsideVerticalBorder()
				{
					Val = new EnumValue<BorderValues>(BorderValues.Single),
					Color = "auto",
					Size = 6U,
					Space = 0U
				};
				// borde is a bit mask: 1 top, 2 bottom, 4 left, 8 right. The borders are appended
				// in the order top, left, bottom, right because the schema requires that sequence.
				// For example, borde=5 gives only top and left, with no inner lines.
				if( Convert.ToBoolean( borde & 1 ) )    //top
					tblBorders.Append(tableBorderTop);
				if (Convert.ToBoolean(borde & 4))    //left
					tblBorders.Append(tableBorderLeft);
				if (Convert.ToBoolean(borde & 2))    //bottom
					tblBorders.Append(tableBorderBottom);
				if (Convert.ToBoolean(borde & 8))    //right
					tblBorders.Append(tableBorderRight);
				// Only borde=15 together with drawborderinterior adds the inner lines and sets
				// BorderExterior.
				if( Convert.ToBoolean( borde & 1 )
					&& Convert.ToBoolean( borde & 4 )
					&& Convert.ToBoolean( borde & 2 )
					&& Convert.ToBoolean( borde & 8 )
					&& drawborderinterior )
				{
					tblBorders.Append(tableborderH);
					tblBorders.Append(tableborderV);
					BorderExterior = true;
				}

				// The typed setters keep the schema order of the table properties.
				tblProp1.TableBorders = tblBorders;
				tblProp1.TableWidth = tableWidth1;
				tblProp1.TableLayout = layout;
				tblProp1.TableLook = tableLook;
				table1.Append(tblProp1);
				return true;
			}
			catch
			{
				return false;
			}
		}
        #region Celdas
		/// <summary>
		/// Must be called for every column before Fila_Begin, which sizes each row's slot array
		/// from nCol.
		/// </summary>
		public bool AddColumna( float ancho_mm )
		{
			try
			{
				if( tableGrid1 == null )
					tableGrid1 = new TableGrid();
				int w = Utilidades.mm_a_pt20(ancho_mm);
				GridColumn gridColumn1 = new GridColumn() { Width = w.ToString()};
				tableWidthCol.Add(w);
				tableGrid1.Append(gridColumn1);

				++nCol;
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Row properties are appended before any cell because they must come first in a row. A
		/// nonzero Height gives an exact height. A negative Height fails the conversion and returns
		/// false.
		/// </summary>
		public bool Fila_Begin( bool IsHeader=false, int Height = 0)
		{
			try
			{
				tableRow1 = new TableRow();

				if( IsHeader || Height != 0 )
				{
					TableRowProperties tableRowProperties1 = new TableRowProperties();

					if (IsHeader)
					{
						TableHeader tableHeader1 = new TableHeader();
						tableRowProperties1.Append(tableHeader1);
					}
					if( Height != 0 )
					{
						TableRowHeight tableRowHeight1 = new TableRowHeight()
						{
							HeightType = HeightRuleValues.Exact,
							Val = Convert.ToUInt32(Height.ToString())
						};
						tableRowProperties1.Append(tableRowHeight1);
					}
					tableRow1.Append(tableRowProperties1);
				}

				tableCells1 = new TableCell[nCol];
				filAct = nFil;
				return true;
			}
			catch
			{
				return false;
			}
		}
		/// <summary>
		/// Returns false when no row is open, so a second Fila_End in a row fails.
		/// </summary>
		public bool Fila_End()
		{
			try
			{
				if( tableRow1 == null)
					return false;

				// añadir la fila agregando todas las celdas almacenadas
				for (int i=0; i<nCol; i++)
				{
					// Slots are appended by index, so cells end up in column order whatever order
					// they were begun in.
					if( tableCells1[i] != null)
						tableRow1.Append(tableCells1[i]);
				}
				table1.Append(tableRow1);
				nFil++;
				// colAct is reset so a stray Celda_End fails until the next Celda_Begin.
				colAct = -1;
				tableRow1 = null;
				return true;
			}
			catch
			{
				return false;
			}
		}
		// bColor on hex
		// column start with 0 @iCol
		// NOTA: Es importante empezar las celdas en orden de columnas No puede ser la columna A3 sin antes tener la A1 y A2
		// @Crear is false when the paragraph is provided in @ParAdd
		public bool Celda_Begin( int iCol, int colSpan, int rowSpan
			, int HorAlign, int VerAlign
			, string texto, string estiloId, int borde=0, string bColor="", string fName="", int fSize=0,
			bool fBold=false, bool fItalic=false, bool fUnderline=false, bool fStrike=false, int fLine=0, string fColor="",
			bool Crear=true, Parrafo ParAdd=null)
		{
			try
			{
				// colSpan counts extra columns, 0 meaning a single column. With nCol=4, iCol=1 and
				// colSpan=2 pass and cover columns 1 to 3, while iCol=2 and colSpan=2 give 4 >= 4
				// and are rejected.
				if( iCol < 0 || colSpan < 0 || iCol + colSpan >= nCol )
					return false;
				colAct = iCol;

				// ancho de la celda
				tableCells1[colAct] = new TableCell();
				TableCellProperties tableCellProperties1 = new TableCellProperties();

				// calcular ancho
				int m_ancho = 0;
				// For the iCol=1, colSpan=2 example, the width is tableWidthCol[1]+[2]+[3],
				// written as Dxa.
				for( int i = iCol; i <= iCol + colSpan; i++ )
				{
					m_ancho += tableWidthCol[i];
				}
				TableCellWidth tableCellWidth1 = new TableCellWidth() { Width = m_ancho.ToString(), Type = TableWidthUnitValues.Dxa };
				tableCellProperties1.Append(tableCellWidth1);
				// One cell-properties element, first in the cell; its typed setters below keep the schema order.
				tableCells1[colAct].Append(tableCellProperties1);
				
				// background color
				if( bColor.Length > 0 )
				{
					// Fill takes bColor as the hex fill. A null bColor throws on Length and the
					// method returns false.
					Shading tableShading = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = bColor };
					tableCellProperties1.Shading = tableShading;
				}

				// no hay borde exterior
				if( ! BorderExterior )
				{
					// These 0.5 pt cell borders use the same bit mask as Crear.
					TableCellBorders tblCellBorders = new TableCellBorders();
					TopBorder tableCellBorderTop = new TopBorder()
					{ Val = BorderValues.Single, Color = "auto", Size = 4U, Space = 0U };
					LeftBorder tableCellBorderLeft = new LeftBorder()
					{ Val = BorderValues.Single, Color = "auto", Size = 4U, Space = 0U };
					BottomBorder tableCellBorderBottom = new BottomBorder()
					{ Val = BorderValues.Single, Color = "auto", Size = 4U, Space = 0U };
					RightBorder tableCellBorderRight = new RightBorder()
					{ Val = BorderValues.Single, Color = "auto", Size = 4U, Space = 0U };

					if( Convert.ToBoolean( borde & 1 ) )    //top
						tblCellBorders.Append(tableCellBorderTop);
					if (Convert.ToBoolean(borde & 4))    //left
						tblCellBorders.Append(tableCellBorderLeft);
					if (Convert.ToBoolean(borde & 2))    //bottom
						tblCellBorders.Append(tableCellBorderBottom);
					if (Convert.ToBoolean(borde & 8))    //right
						tblCellBorders.Append(tableCellBorderRight);

					tableCellProperties1.TableCellBorders = tblCellBorders;
				}
				// When Crear is false, ParAdd is used as given. A null ParAdd throws below and the
				// method returns false.
				if (Crear) {
					parrafo1 = new Parrafo();
					parrafo1.Crea("", estiloId, 0, false, -1);
					parrafo1.AddFrase(texto, fName, fSize, fBold, fItalic, fUnderline, fStrike, fLine, fColor);
				}
				else
					parrafo1 = ParAdd;
				// After="0" removes the space after the paragraph, and Line="240" with Auto gives
				// single line spacing.
				parrafo1.getParrafo().ParagraphProperties.SpacingBetweenLines = new SpacingBetweenLines()
				{ After = "0" , Line="240", LineRule = LineSpacingRuleValues.Auto};
				Paragraph par = parrafo1.getParrafo();
				par.ParagraphProperties.Justification = new Justification();
				// HorAlign 0 gives left, 2 right, and 1 or 5 center; any other value justifies
				// both edges.
				switch ( HorAlign ) {
					case 0 : par.ParagraphProperties.Justification.Val = JustificationValues.Left; break;
					case 2 : par.ParagraphProperties.Justification.Val = JustificationValues.Right; break;
					case 1:
					case 5: par.ParagraphProperties.Justification.Val = JustificationValues.Center; break;
					default: par.ParagraphProperties.Justification.Val = JustificationValues.Both; break;
				}
				// Vertical aligment
				TableCellVerticalAlignment VA= new TableCellVerticalAlignment();
				// VerAlign 1 or 5 gives center and 6 gives bottom; every other value, including 2
				// and 4, gives top.
				switch( VerAlign )
				{
					case 2:
					case 4: VA.Val = TableVerticalAlignmentValues.Top; break;
					case 1:
					case 5: VA.Val = TableVerticalAlignmentValues.Center; break;
					case 6: VA.Val = TableVerticalAlignmentValues.Bottom; break;
					default: VA.Val = TableVerticalAlignmentValues.Top; break;
				}
				tableCellProperties1.TableCellVerticalAlignment = VA;
				
				// grid span
				if (colSpan > 0)
				{
					// GridSpan counts all covered columns, so colSpan=2 writes 3.
					GridSpan gridSpan1 = new GridSpan() { Val = colSpan + 1 };
					tableCellProperties1.GridSpan = gridSpan1;
				}

				// vertical span
				if (rowSpan > 0)
				{
					// rowSpan 1 writes Continue explicitly; larger values write the merge element
					// with no value; 0 writes no merge.
					VerticalMerge verticalMerge1 = new VerticalMerge();
					if (rowSpan == 1)
						verticalMerge1.Val = MergedCellValues.Continue;
					tableCellProperties1.VerticalMerge = verticalMerge1;
				}

				Paragraph p = parrafo1.getParrafo();
				// KeepNext is cleared so the cell's paragraph is not tied to the one that follows
				// it.
				p.ParagraphProperties.KeepNext = new KeepNext() { Val=false };
				
				return true;
			}
			catch
			{
				return false;
			}
		}
		/// <summary>
		/// Appends the paragraph prepared by the last Celda_Begin to the current slot. It returns
		/// false when no row slots exist or no cell is open; if colAct is -1, the index throws and
		/// false is returned.
		/// </summary>
		public bool Celda_End()
		{
			try
			{
				if( parrafo1 == null || tableCells1 == null || tableCells1[colAct]== null )
					return false;
				
				Paragraph p = parrafo1.getParrafo();
				tableCells1[colAct].Append(p);
				return true;
			}
			catch
			{
				return false;
			}
		}
        #endregion
        #endregion
    }
}
