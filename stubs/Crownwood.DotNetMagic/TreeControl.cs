// Stand-in for the third-party Crownwood DotNetMagic tree control (not on NuGet): an owner-drawn
// tree whose root nodes are drawn as group headers (click to expand or collapse) and whose child
// rows are measured and drawn by each node's view class (DefaultNodeVC), with vertical scrolling.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Common
{
    public delegate void CollectionChange(int index, object value);
}

namespace Crownwood.DotNetMagic.Controls
{
    using Crownwood.DotNetMagic.Common;

    public enum TreeControlStyles { StandardPlain, StandardThemed, Group, GroupOfficeLight, GroupOfficeDark }

    public enum LineVisibility { Nowhere, Everywhere, OnlyBelowRoot, OnlyBetweenChildren }

    public enum ScrollVisibility { Never, WhenNeeded, Always }

    public enum TreeGradientColoring { FromTop, FromLeft, VerticalCenter, HorizontalCenter }

    public class Win32
    {
        public enum Msgs { WM_DESTROY = 2 }
    }

    public class NodeCollection : IEnumerable
    {
        private readonly List<Node> _nodes = new List<Node>();
        private readonly Node _ownerNode;
        private readonly TreeControl _ownerTree;

        public event CollectionChange Inserted;
        public event CollectionChange Removed;

        internal NodeCollection(Node owner) { _ownerNode = owner; }
        internal NodeCollection(TreeControl owner) { _ownerTree = owner; }

        public int Count { get { return _nodes.Count; } }

        public Node this[int index] { get { return _nodes[index]; } }

        public Node Add(Node node)
        {
            node.Attach(_ownerNode, _ownerTree);
            _nodes.Add(node);
            if (Inserted != null) Inserted(_nodes.Count - 1, node);
            Changed();
            return node;
        }

        public void AddRange(Node[] nodes)
        {
            foreach (Node node in nodes)
                Add(node);
        }

        public void Remove(Node node)
        {
            int index = _nodes.IndexOf(node);
            if (index < 0)
                return;
            _nodes.RemoveAt(index);
            node.Attach(null, null);
            if (Removed != null) Removed(index, node);
            Changed();
        }

        private void Changed()
        {
            TreeControl tree = _ownerTree ?? (_ownerNode == null ? null : _ownerNode.TreeControl);
            if (tree != null) tree.InvalidateLayout();
        }

        public IEnumerator GetEnumerator() { return _nodes.GetEnumerator(); }
    }

    public class Node : Component
    {
        private string _text = string.Empty;
        private bool _visible = true;
        private bool _expanded;
        private Node _parent;
        private TreeControl _tree;

        public Node() { Nodes = new NodeCollection(this); Selectable = true; }

        public Node(string text) : this() { _text = text ?? string.Empty; }

        public string Text { get { return _text; } set { _text = value ?? string.Empty; Changed(); } }
        public Image Image { get; set; }
        public bool Visible { get { return _visible; } set { _visible = value; Changed(); } }
        public object Tag { get; set; }
        public string Tooltip { get; set; }
        public DefaultNodeVC VC { get; set; }
        public bool Selectable { get; set; }
        public bool Checked { get; set; }
        public NodeCollection Nodes { get; private set; }
        public Node Parent { get { return _parent; } }
        public bool Expanded { get { return _expanded; } }

        /// <summary>The tree that shows this node, through its parent when it is a child.</summary>
        public TreeControl TreeControl { get { return _tree ?? (_parent == null ? null : _parent.TreeControl); } }

        public bool IsSelected { get { return TreeControl != null && TreeControl.SelectedNode == this; } }

        /// <summary>Position and size in the tree's unscrolled drawing space.</summary>
        public Rectangle Bounds { get; internal set; }
        public Size Size { get { return Bounds.Size; } }

        public void Expand() { SetExpanded(true); }

        public void Collapse() { SetExpanded(false); }

        internal void SetExpanded(bool expanded)
        {
            if (_expanded == expanded)
                return;
            _expanded = expanded;
            OnExpandedChanged();
            Changed();
        }

        protected virtual void OnExpandedChanged() { }

        internal void Attach(Node parent, TreeControl tree) { _parent = parent; _tree = tree; }

        private void Changed()
        {
            if (TreeControl != null) TreeControl.InvalidateLayout();
        }
    }

    /// <summary>Measures and draws one child row: image, then text.</summary>
    public class DefaultNodeVC
    {
        internal static readonly DefaultNodeVC Default = new DefaultNodeVC();

        public virtual Size MeasureSize(TreeControl tc, Node n, Graphics g)
        {
            Size text = TextRenderer.MeasureText(g, n.Text, tc.Font);
            int imageWidth = n.Image == null ? 0 : n.Image.Width + tc.ImageGapLeft + tc.ImageGapRight;
            int imageHeight = n.Image == null ? 0 : n.Image.Height;
            return new Size(imageWidth + text.Width, Math.Max(text.Height, imageHeight) + 4);
        }

        public virtual void Draw(TreeControl tc, Node n, Graphics g, Rectangle clipRectangle, int leftOffset, int rightOffset)
        {
            Point origin = tc.NodePointToClient(n.Bounds.Location);
            Rectangle row = new Rectangle(origin.X + leftOffset, origin.Y, Math.Max(0, tc.ClientSize.Width - origin.X - leftOffset - rightOffset), n.Bounds.Height);
            int textLeft = row.X;
            if (n.Image != null)
            {
                g.DrawImage(n.Image, row.X + tc.ImageGapLeft, row.Y + (row.Height - n.Image.Height) / 2, n.Image.Width, n.Image.Height);
                textLeft += tc.ImageGapLeft + n.Image.Width + tc.ImageGapRight;
            }
            DrawText(tc, n, g, new Rectangle(textLeft, row.Y, Math.Max(0, row.Right - textLeft), row.Height), textLeft);
        }

        public virtual void DrawText(TreeControl tc, Node n, Graphics g, Rectangle rect, int hotLeft)
        {
            FontStyle style = tc.Font.Style;
            if (n.IsSelected && tc.UseSelectedFontStyle) style |= FontStyle.Bold;
            using (Font font = new Font(tc.Font, style))
            {
                if (n.IsSelected)
                    using (SolidBrush back = new SolidBrush(tc.SelectedBackColor)) g.FillRectangle(back, rect);
                Color fore = !n.Selectable ? SystemColors.GrayText : n.IsSelected ? tc.SelectedForeColor : tc.ForeColor;
                TextRenderer.DrawText(g, n.Text, font, rect, fore, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            }
        }
    }

    public class TreeControl : Control
    {
        private const int GroupGap = 4;
        private readonly VScrollBar _scroll = new VScrollBar();
        private readonly List<Node> _rows = new List<Node>();
        private bool _layoutValid;
        private Node _selected;
        private TreeControlStyles _style;

        public TreeControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.Selectable, true);
            Nodes = new NodeCollection(this);
            _scroll.Dock = DockStyle.Right;
            _scroll.Visible = false;
            _scroll.ValueChanged += delegate { Invalidate(); };
            Controls.Add(_scroll);
            GroupFont = Font;
            GroupBackColor = GroupSelectedBackColor = GroupSelectedNoFocusBackColor = SystemColors.Control;
            GroupSelectedForeColor = SystemColors.ControlText;
            SelectedBackColor = SystemColors.Highlight;
            SelectedForeColor = SystemColors.HighlightText;
        }

        public NodeCollection Nodes { get; private set; }

        public Node SelectedNode
        {
            get { return _selected; }
            set { _selected = value; Invalidate(); }
        }

        public ScrollVisibility HorizontalScrollbar { get; set; }
        public bool LabelEdit { get; set; }
        public LineVisibility LineVisibility { get; set; }
        public new BorderStyle BorderStyle { get; set; }
        public TextRenderingHint TextRenderingHint { get; set; }
        public bool GroupHotTrack { get; set; }
        public bool GroupGradientBack { get; set; }
        public Color GroupBackColor { get; set; }
        public Color GroupSelectedBackColor { get; set; }
        public Color GroupSelectedNoFocusBackColor { get; set; }
        public Color GroupLineColor { get; set; }
        public Color GroupSelectedForeColor { get; set; }
        public Font GroupFont { get; set; }
        public TreeGradientColoring GroupGradientColoring { get; set; }
        public int GroupIndentTop { get; set; }
        public int GroupIndentBottom { get; set; }
        public int GroupIndentLeft { get; set; }
        public int ImageGapLeft { get; set; }
        public int ImageGapRight { get; set; }
        public bool UseHotFontStyle { get; set; }
        public bool UseSelectedFontStyle { get; set; }
        public FontStyle HotFontStyle { get; set; }
        public Color SelectedBackColor { get; set; }
        public Color SelectedForeColor { get; set; }

        public void SetTreeControlStyle(TreeControlStyles style) { _style = style; Invalidate(); }

        public void CollapseAll() { foreach (Node n in AllNodes()) n.SetExpanded(false); }

        public void ExpandAll() { foreach (Node n in AllNodes()) if (n.Nodes.Count > 0) n.SetExpanded(true); }

        private IEnumerable<Node> AllNodes()
        {
            Stack<NodeCollection> pending = new Stack<NodeCollection>();
            pending.Push(Nodes);
            while (pending.Count > 0)
                foreach (Node n in pending.Pop())
                {
                    yield return n;
                    pending.Push(n.Nodes);
                }
        }

        /// <summary>Converts a point in drawing space (Node.Bounds) to client coordinates.</summary>
        public Point NodePointToClient(Point point)
        {
            return new Point(point.X, point.Y - (_scroll.Visible ? _scroll.Value : 0));
        }

        public Node GetNodeAt(Point clientPoint)
        {
            EnsureLayout();
            int y = clientPoint.Y + (_scroll.Visible ? _scroll.Value : 0);
            foreach (Node n in _rows)
                if (y >= n.Bounds.Top && y < n.Bounds.Bottom)
                    return n;
            return null;
        }

        internal void InvalidateLayout()
        {
            _layoutValid = false;
            Invalidate();
        }

        private void EnsureLayout()
        {
            if (_layoutValid || !IsHandleCreated && Width == 0)
                return;
            _rows.Clear();
            int y = 0;
            int width = Math.Max(0, ClientSize.Width - (_scroll.Visible ? _scroll.Width : 0));
            using (Graphics g = CreateGraphics())
            {
                foreach (Node group in Nodes)
                {
                    if (!group.Visible)
                        continue;
                    if (_rows.Count > 0) y += GroupGap;
                    group.Bounds = new Rectangle(0, y, width, Math.Max(GroupFont.Height, group.Image == null ? 0 : group.Image.Height) + 8);
                    _rows.Add(group);
                    y = group.Bounds.Bottom;
                    if (!group.Expanded)
                        continue;
                    foreach (Node child in group.Nodes)
                    {
                        if (!child.Visible)
                            continue;
                        Size size = (child.VC ?? DefaultNodeVC.Default).MeasureSize(this, child, g);
                        child.Bounds = new Rectangle(ImageGapLeft, y, Math.Max(0, width - ImageGapLeft), size.Height);
                        _rows.Add(child);
                        y += size.Height;
                    }
                }
            }
            _layoutValid = true;
            bool needScroll = y > ClientSize.Height && ClientSize.Height > 0;
            if (_scroll.Visible != needScroll)
            {
                _scroll.Visible = needScroll;
                _layoutValid = false;
                EnsureLayout();
                return;
            }
            if (needScroll)
            {
                _scroll.Maximum = y;
                _scroll.LargeChange = Math.Max(1, ClientSize.Height);
                _scroll.SmallChange = Math.Max(1, Font.Height);
                if (_scroll.Value > y - ClientSize.Height) _scroll.Value = Math.Max(0, y - ClientSize.Height);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            _layoutValid = false;
            base.OnResize(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            EnsureLayout();
            Graphics g = e.Graphics;
            g.TextRenderingHint = TextRenderingHint;
            g.Clear(BackColor);
            int rightGap = _scroll.Visible ? _scroll.Width : 0;
            foreach (Node n in _rows)
            {
                Rectangle row = new Rectangle(NodePointToClient(n.Bounds.Location), n.Bounds.Size);
                if (row.Bottom < 0 || row.Top > ClientSize.Height)
                    continue;
                if (n.Parent == null)
                    DrawGroup(g, n, row);
                else
                    (n.VC ?? DefaultNodeVC.Default).Draw(this, n, g, e.ClipRectangle, 0, rightGap);
            }
            if (BorderStyle != BorderStyle.None)
                ControlPaint.DrawBorder(g, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            base.OnPaint(e);
        }

        private void DrawGroup(Graphics g, Node group, Rectangle row)
        {
            if (row.Width <= 0 || row.Height <= 0)
                return;
            Color back = group.IsSelected ? GroupSelectedBackColor : GroupBackColor;
            if (GroupGradientBack)
                using (Brush brush = new LinearGradientBrush(row, ControlPaint.LightLight(back), back, GroupGradientColoring == TreeGradientColoring.FromLeft ? LinearGradientMode.Horizontal : LinearGradientMode.Vertical))
                    g.FillRectangle(brush, row);
            else
                using (Brush brush = new SolidBrush(back))
                    g.FillRectangle(brush, row);
            int textLeft = row.X + 4;
            if (group.Image != null)
            {
                g.DrawImage(group.Image, textLeft, row.Y + (row.Height - group.Image.Height) / 2, group.Image.Width, group.Image.Height);
                textLeft += group.Image.Width + 4;
            }
            string glyph = group.Expanded ? "\u25B2" : "\u25BC";
            TextRenderer.DrawText(g, group.Text, GroupFont, new Rectangle(textLeft, row.Y, Math.Max(0, row.Right - textLeft - 16), row.Height), GroupSelectedForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            TextRenderer.DrawText(g, glyph, GroupFont, new Rectangle(row.Right - 16, row.Y, 16, row.Height), GroupSelectedForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
            using (Pen line = new Pen(GroupLineColor)) g.DrawLine(line, row.Left, row.Bottom - 1, row.Right, row.Bottom - 1);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            Node node = GetNodeAt(e.Location);
            if (node != null && node.Parent == null)
            {
                if (node.Expanded) node.Collapse(); else node.Expand();
            }
            else if (node != null && node.Selectable)
                SelectedNode = node;
            base.OnMouseDown(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (_scroll.Visible)
                _scroll.Value = Math.Max(0, Math.Min(_scroll.Maximum - _scroll.LargeChange + 1, _scroll.Value - Math.Sign(e.Delta) * _scroll.SmallChange * 3));
            base.OnMouseWheel(e);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            Keys key = keyData & Keys.KeyCode;
            return key == Keys.Up || key == Keys.Down || key == Keys.Home || key == Keys.End || key == Keys.Prior || key == Keys.Next || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            EnsureLayout();
            List<Node> selectable = _rows.FindAll(n => n.Parent != null && n.Selectable);
            int index = selectable.IndexOf(_selected);
            int next = index;
            switch (e.KeyCode)
            {
                case Keys.Up: next = Math.Max(0, index - 1); break;
                case Keys.Down: next = Math.Min(selectable.Count - 1, index + 1); break;
                case Keys.Home: case Keys.Prior: next = 0; break;
                case Keys.End: case Keys.Next: next = selectable.Count - 1; break;
            }
            if (next != index && next >= 0 && next < selectable.Count)
                SelectedNode = selectable[next];
            base.OnKeyDown(e);
        }
    }
}
