using System;
using System.Collections.Generic;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System.Drawing;

namespace UtilNET
{
    /// <summary>
    /// Draw filter that shades the "BIM" column of the Gantt view's task grid with a bar whose
    /// length is the task's ImportBIM share of ImportBIM plus ImportSinBIM.
    /// </summary>
    public class FillCell : IUIElementDrawFilter
    {
        /// <summary>
        /// Must line up with the grid rows by position, because each cell looks up its task by row
        /// index.
        /// </summary>
        public List<Util.PartTask> m_ListTask = new List<Util.PartTask>();
        public static Infragistics.Win.UltraWinSchedule.Task ActiveTask;
        
        public FillCell(List<Util.PartTask> ListTask)
        {
            m_ListTask = ListTask;
        }
        #region IUIElementDrawFilter Members

        /// <summary>
        /// Draws the progress bar.
        /// </summary>
        /// <param name="drawPhase">The draw phase.</param>
        /// <param name="drawParams">The draw parameters.</param>
        public bool DrawElement(Infragistics.Win.DrawPhase drawPhase, ref Infragistics.Win.UIElementDrawParams drawParams)
        {
            if (drawParams.Element is EmbeddableUIElementBase)
            {
                // The exact type is compared, so a control derived from UltraGanttView is skipped
                // as well.
                if (drawParams.Element.Control.GetType() != typeof(Infragistics.Win.UltraWinGanttView.UltraGanttView)) { return false; }
                // Get a reference to the cell for which we're drawing
                //
                Infragistics.Win.UltraWinGrid.CellUIElement cell = (Infragistics.Win.UltraWinGrid.CellUIElement)drawParams.Element.GetAncestor(typeof(Infragistics.Win.UltraWinGrid.CellUIElement));
                UltraGridCell theCell = (UltraGridCell)cell.Cell;

                // In this case we want to draw a progress bar for only the BIM column cells, so
                // check the key of the column for which we're drawing
                //
                if (theCell == null || theCell.Column.Key != "BIM") { return false; }

                // Get the rectangle within the element in which to draw the progress bar
                //
                Rectangle r;

                
                r = new Rectangle();
                if (theCell.Value == null) { return false; }
                
                int MaxWidth = drawParams.Element.RectInsideBorders.Width;
                // The row index is used as a list index, so the list must hold at least as many
                // tasks as the grid has rows, in the same order.
                Util.PartTask tsk = m_ListTask[theCell.Row.Index];
                double Porc = Util.PARCIAL(tsk.ImportBIM, (tsk.ImportBIM + tsk.ImportSinBIM));
                // Example: a cell 200 pixels wide and a 25% share give a bar 50 pixels wide.
                int PorWidth = (int)Util.REDONDEAR(Util.APLI_PORCENTAJE(MaxWidth, Porc), 0);
                r = new Rectangle(
                    drawParams.Element.RectInsideBorders.X,
                    drawParams.Element.RectInsideBorders.Y,
                    PorWidth-1,
                    drawParams.Element.RectInsideBorders.Height
                    );
            
    
                // Only this phase returns true, which leaves the default background painting to
                // the bar for these cells.
                if (drawParams.DrawPhase == Infragistics.Win.DrawPhase.BeforeDrawElement)
                {
                    Brush myBrush = new SolidBrush(Color.LightGray);
                    
                    drawParams.Graphics.FillRectangle(myBrush,
                        r
                        );

                    Font myFont = new Font(FontFamily.GenericSansSerif, 7);
                    String stPor = "";
                    
                    int textWidth = (int)drawParams.Graphics.MeasureString(stPor, myFont).Width;
                    int iRightEdgeFreeSpace = cell.RectInsideBorders.X + (cell.RectInsideBorders.Width / 2) - (textWidth / 2);
                    int textTop = cell.RectInsideBorders.Y;

                    if (iRightEdgeFreeSpace < r.Right)
                    {
                        myBrush.Dispose();
                        myBrush = new SolidBrush(System.Drawing.SystemColors.HighlightText);
                    }
                    myBrush.Dispose();
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Gets the phases to filter.
        /// </summary>
        /// <param name="drawParams">The draw parameters.</param>
        public Infragistics.Win.DrawPhase GetPhasesToFilter(ref Infragistics.Win.UIElementDrawParams drawParams)
        {
            // Elements that are not embeddable or have no grid cell behind them are never handed
            // to DrawElement.
            if (!(drawParams.Element is EmbeddableUIElementBase)
                ||
                drawParams.Element.GetContext(typeof(UltraGridCell)) == null)
            {
                // Returning None here keeps the filter out of drawing for all other elements.
                return DrawPhase.None;
            }

            // Only get involved in the before element drawing. This
            // allows the focus rect and selection highlighting to behave normally.
            //
            return DrawPhase.BeforeDrawElement;
        }

        #endregion
    }
}
