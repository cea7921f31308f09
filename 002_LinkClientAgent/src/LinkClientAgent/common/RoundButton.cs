/*
 * Owner-drawn push button with rounded corners. OnPaint draws a drop shadow, the rounded face, a
 * gloss gradient on the top half, a border, an optional image and the text, choosing colors from
 * the enabled, hover, pressed and focus states. The mouse, focus and enabled handlers only update
 * the two state flags and call Invalidate, so every visual change goes through one repaint.
 * Pressing removes the shadow and moves the face onto it for a pushed look. Enter or Space on key
 * release raises Click the same way a mouse click does.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LinkClientAgent
{
    /// <summary>
    /// 角の丸い、描画で表示するボタン
    /// </summary>
    public class RoundButton : Control
    {
        #region "Enum"
        /// <summary>
        /// 画像の表示位置
        /// </summary>
        public enum eImgPos
        {
            Center
        }
        #endregion

        #region "私有フィールド"
        /// <summary>
        /// True while the pointer is over the control. OnPaint then uses the F colors and ImageF.
        /// </summary>
        private bool m_blnHover = false;
        /// <summary>
        /// True from mouse down until mouse up or mouse leave. While set, OnPaint drops the shadow
        /// and shifts the face right and down by ShadowSize.
        /// </summary>
        private bool m_blnPress = false;
        #endregion

        #region "公開プロパティ"
        /// <summary>ボタンの文字</summary>
        public string ButtonText { get { return this.Text; } set { this.Text = value; this.Invalidate(); } }
        /// <summary>角の半径</summary>
        public int CornerR { get; set; } = 8;
        /// <summary>影の大きさ</summary>
        public int ShadowSize { get; set; } = 3;
        /// <summary>文字の拡大率</summary>
        public double Zoom { get; set; } = 1D;
        /// <summary>フォーカス時の枠の色</summary>
        public Color BorderColor { get; set; } = Color.Red;
        /// <summary>フォーカス時の文字の色</summary>
        public Color FocusColor { get; set; } = Color.Blue;
        /// <summary>上部の光沢の色</summary>
        public Color HighLightColor { get; set; } = Color.White;
        /// <summary>マウスが乗った時の上部の光沢の色</summary>
        public Color HighLightColorF { get; set; } = Color.White;
        /// <summary>表面の色</summary>
        public Color SurfaceColor { get; set; } = Color.LightGray;
        /// <summary>マウスが乗った時の表面の色</summary>
        public Color SurfaceColorF { get; set; } = Color.Gainsboro;
        /// <summary>使用不可時の表面の色</summary>
        public Color SurfaceColorD { get; set; } = Color.Silver;
        /// <summary>使用不可時の文字の色</summary>
        public Color TextColorD { get; set; } = Color.DimGray;
        /// <summary>画像</summary>
        public Image Image { get; set; }
        /// <summary>マウスが乗った時の画像</summary>
        public Image ImageF { get; set; }
        /// <summary>画像の表示位置</summary>
        public eImgPos ImgPos { get; set; } = eImgPos.Center;
        #endregion

        public RoundButton()
        {
            // UserPaint with AllPaintingInWmPaint and double buffering lets OnPaint draw
            // everything without flicker. ResizeRedraw repaints on every resize.
            // SupportsTransparentBackColor allows the transparent BackColor set next, and
            // Selectable lets the button take focus.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw
                | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.Selectable, true);
            this.BackColor = Color.Transparent;
        }

        #region "描画"
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // Example with Width 100, Height 40 and ShadowSize 3: unpressed, the face is 96x36 at
            // (0,0) and the shadow sits at (3,3). Pressed, the face moves to (3,3) with no shadow,
            // so it lands where the shadow was. Math.Max keeps both sides at least 1 on tiny
            // controls.
            int intShadow = this.m_blnPress ? 0 : this.ShadowSize;
            int intOffset = this.m_blnPress ? this.ShadowSize : 0;
            Rectangle rcFace = new Rectangle(intOffset, intOffset, Math.Max(1, this.Width - this.ShadowSize - 1), Math.Max(1, this.Height - this.ShadowSize - 1));

            if (intShadow > 0)
            {
                // The shadow is the same rounded shape offset by the shadow size and filled with
                // black at alpha 80, so whatever is behind the button shows through it.
                using (GraphicsPath gpShadow = GetRoundPath(new Rectangle(rcFace.X + intShadow, rcFace.Y + intShadow, rcFace.Width, rcFace.Height)))
                using (SolidBrush brShadow = new SolidBrush(Color.FromArgb(80, Color.Black)))
                {
                    g.FillPath(brShadow, gpShadow);
                }
            }
            using (GraphicsPath gpFace = GetRoundPath(rcFace))
            {
                // The disabled color takes precedence over the hover color.
                Color clSurface = !this.Enabled ? this.SurfaceColorD : (this.m_blnHover ? this.SurfaceColorF : this.SurfaceColor);
                using (SolidBrush brFace = new SolidBrush(clSurface))
                {
                    g.FillPath(brFace, gpFace);
                }
                if (this.Enabled)
                {
                    // The gloss covers the top half of the face and fades vertically from alpha
                    // 160 to fully transparent. It is drawn only while enabled.
                    Rectangle rcHigh = new Rectangle(rcFace.X, rcFace.Y, rcFace.Width, Math.Max(1, rcFace.Height / 2));
                    Color clHigh = this.m_blnHover ? this.HighLightColorF : this.HighLightColor;
                    using (LinearGradientBrush brHigh = new LinearGradientBrush(rcHigh, Color.FromArgb(160, clHigh), Color.FromArgb(0, clHigh), LinearGradientMode.Vertical))
                    {
                        g.FillRectangle(brHigh, rcHigh);
                    }
                }
                // BorderColor is used only while the control has focus; otherwise the border is
                // gray.
                using (Pen pnBorder = new Pen(this.Focused ? this.BorderColor : Color.Gray))
                {
                    g.DrawPath(pnBorder, gpFace);
                }
            }

            // ImageF replaces Image only while hovering, and only when it is set.
            Image img = (this.m_blnHover && this.ImageF != null) ? this.ImageF : this.Image;
            if (img != null)
            {
                // The image is drawn at its own pixel size, centered on the face. An image larger
                // than the face gets negative offsets and spills past its edges.
                g.DrawImage(img, rcFace.X + (rcFace.Width - img.Width) / 2, rcFace.Y + (rcFace.Height - img.Height) / 2, img.Width, img.Height);
            }
            Color clText = !this.Enabled ? this.TextColorD : (this.Focused ? this.FocusColor : this.ForeColor);
            // A scaled font is created and disposed on every paint. For example, a 9 pt font with
            // Zoom 1.5 draws at 13.5 pt.
            using (Font fnText = new Font(this.Font.FontFamily, (float)(this.Font.Size * this.Zoom), this.Font.Style))
            {
                // The text is centered within rcFace and word-wrapped there, so it moves with the
                // face when pressed.
                TextRenderer.DrawText(g, this.Text, fnText, rcFace, clText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
            }
        }

        /// <summary>
        /// 角の丸い四角形のパスを作る
        /// </summary>
        private GraphicsPath GetRoundPath(Rectangle rc)
        {
            // The corner diameter is twice CornerR, limited to the shorter side and at least 1.
            // With CornerR 8, a 96x36 face gets 16; a face 10 high gets 10, which makes the ends
            // fully round.
            int intD = Math.Max(1, Math.Min(this.CornerR * 2, Math.Min(rc.Width, rc.Height)));
            GraphicsPath gp = new GraphicsPath();
            // The arcs run clockwise from the top-left corner, and CloseFigure joins them with the
            // straight edges.
            gp.AddArc(rc.X, rc.Y, intD, intD, 180, 90);
            gp.AddArc(rc.Right - intD, rc.Y, intD, intD, 270, 90);
            gp.AddArc(rc.Right - intD, rc.Bottom - intD, intD, intD, 0, 90);
            gp.AddArc(rc.X, rc.Bottom - intD, intD, intD, 90, 90);
            gp.CloseFigure();
            return gp;
        }
        #endregion

        #region "マウス・キー操作"
        protected override void OnMouseEnter(EventArgs e) { this.m_blnHover = true; this.Invalidate(); base.OnMouseEnter(e); }
        /// <summary>
        /// Leaving also clears the pressed flag, so dragging off the button does not leave it drawn
        /// pushed in.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e) { this.m_blnHover = false; this.m_blnPress = false; this.Invalidate(); base.OnMouseLeave(e); }
        /// <summary>
        /// Pressing takes focus first, so the focus border and the Enter or Space handling follow
        /// mouse use.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e) { this.Focus(); this.m_blnPress = true; this.Invalidate(); base.OnMouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { this.m_blnPress = false; this.Invalidate(); base.OnMouseUp(e); }
        /// <summary>
        /// Focus changes alter the border and text colors, so the button is repainted.
        /// </summary>
        protected override void OnGotFocus(EventArgs e) { this.Invalidate(); base.OnGotFocus(e); }
        protected override void OnLostFocus(EventArgs e) { this.Invalidate(); base.OnLostFocus(e); }
        protected override void OnEnabledChanged(EventArgs e) { this.Invalidate(); base.OnEnabledChanged(e); }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            // Enter・スペースでもクリックとする
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Space)
            {
                // OnClick raises the Click event, so keyboard activation reaches the same handlers
                // as a mouse click. No pressed look is drawn for keys.
                this.OnClick(EventArgs.Empty);
            }
            base.OnKeyUp(e);
        }
        #endregion
    }
}
