using System;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;

namespace UtilNET
{
    /// <summary>Dónde se soltaría lo arrastrado respecto a un nodo</summary>
    [Flags]
    public enum DropLinePositionEnum { None = 0, OnNode = 1, AboveNode = 2, BelowNode = 4, All = 7 }

    /// <summary>Pregunta qué posiciones de soltar admite un nodo (por defecto todas)</summary>
    public class QueryStateAllowedForNodeEventArgs : EventArgs
    {
        public QueryStateAllowedForNodeEventArgs(UltraTreeNode node, DropLinePositionEnum posicion)
        {
            Node = node;
            DropLinePosition = posicion;
        }
        public UltraTreeNode Node { get; }
        public DropLinePositionEnum DropLinePosition { get; }
        public DropLinePositionEnum StatesAllowed { get; set; } = DropLinePositionEnum.All;
    }

    /// <summary>
    /// Filtro de dibujo del árbol durante un arrastre: resalta el nodo sobre el que se soltaría, o
    /// marca con una línea que se soltaría encima o debajo de él
    /// </summary>
    public class UltraTree_DropHightLight_DrawFilter_Class : IUIElementDrawFilter
    {
        public delegate void QueryStateAllowedForNodeEventHandler(object sender, QueryStateAllowedForNodeEventArgs e);

        /// <summary>La marca ha cambiado: el árbol debe repintarse</summary>
        public event EventHandler Invalidate;
        public event QueryStateAllowedForNodeEventHandler QueryStateAllowedForNode;

        public UltraTreeNode DropHightLightNode { get; private set; }
        public DropLinePositionEnum DropLinePosition { get; private set; }
        /// <summary>Píxeles del borde superior o inferior del nodo que cuentan como encima o debajo</summary>
        public int EdgeSensitivity { get; set; } = 3;
        public Color DropHighLightBackColor { get; set; } = SystemColors.Highlight;
        public Color DropLineColor { get; set; } = SystemColors.ControlText;
        public int DropLineWidth { get; set; } = 2;

        /// <summary>Marca el nodo bajo el punto (coordenadas del árbol); sin nodo o sin posición admitida, quita la marca</summary>
        public void SetDropHighlightNode(UltraTreeNode node, Point punto)
        {
            DropLinePositionEnum pos = DropLinePositionEnum.None;
            if (node != null)
            {
                Rectangle r = node.Bounds;
                pos = punto.Y < r.Top + EdgeSensitivity ? DropLinePositionEnum.AboveNode
                    : punto.Y >= r.Bottom - EdgeSensitivity ? DropLinePositionEnum.BelowNode : DropLinePositionEnum.OnNode;
                QueryStateAllowedForNodeEventArgs e = new QueryStateAllowedForNodeEventArgs(node, pos);
                QueryStateAllowedForNode?.Invoke(this, e);
                if ((e.StatesAllowed & pos) == 0)
                    pos = (e.StatesAllowed & DropLinePositionEnum.OnNode) != 0 ? DropLinePositionEnum.OnNode : DropLinePositionEnum.None;
            }
            if (pos == DropLinePositionEnum.None) node = null;
            if (node == DropHightLightNode && pos == DropLinePosition) return;
            DropHightLightNode = node;
            DropLinePosition = pos;
            Invalidate?.Invoke(this, EventArgs.Empty);
        }

        public void ClearDropHighlight()
        {
            SetDropHighlightNode(null, Point.Empty);
        }

        public DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
        {
            if (DropHightLightNode == null || drawParams.Element.GetContext(typeof(UltraTreeNode)) != DropHightLightNode) return DrawPhase.None;
            return DrawPhase.BeforeDrawBackColor | DrawPhase.AfterDrawElement;
        }

        public bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
        {
            Rectangle r = drawParams.Element.Rect;
            if (drawPhase == DrawPhase.BeforeDrawBackColor && DropLinePosition == DropLinePositionEnum.OnNode)
            {
                using (Brush b = new SolidBrush(DropHighLightBackColor)) drawParams.Graphics.FillRectangle(b, r);
                return true;
            }
            if (drawPhase == DrawPhase.AfterDrawElement && DropLinePosition != DropLinePositionEnum.OnNode)
            {
                int y = DropLinePosition == DropLinePositionEnum.AboveNode ? r.Top : r.Bottom - 1;
                using (Pen p = new Pen(DropLineColor, DropLineWidth)) drawParams.Graphics.DrawLine(p, r.Left, y, r.Right, y);
            }
            return false;
        }
    }
}
