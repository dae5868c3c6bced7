/*
 * Implements a tab-like button on top of PictureBox that keeps a normal, hover, down and disabled
 * variant of its picture, icon, caption colour, font and subheading style, and switches between
 * them from mouse, keyboard, Enabled and Checked changes. Each switch assigns base.ForeColor,
 * Font, Image and the private current icon and subheading fields, and records _CurrentState, which
 * OnPaint uses to pick a frame from horizontal image strips. Checking a button unchecks the other
 * buttons of this type under the same parent with the same GroupName, then grows it by IncreaseTop
 * and IncreaseBottom; unchecking restores NormalHeight and its old Top. A left click checks and
 * raises Click, another mouse button raises RightClick instead, and Space or Enter trigger
 * PerformClick.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.ComponentModel;
using System.Windows;

namespace System.Windows.Forms
{
    /// <summary>
    /// Acts as a button through IButtonControl while keeping PictureBox's own Image drawing;
    /// base.OnPaint draws the state picture first and OnPaint then layers border lines, strip
    /// images, caption, subheading and icon over it.
    /// </summary>
    public class cMRStyleTabBtn : PictureBox, IButtonControl
    {
        /// <summary>
        /// Signature of the RightClick event, which OnClick raises in place of Click when the press
        /// that led to the click used a mouse button other than the left one.
        /// </summary>
        public delegate void delRightClick(object sender, EventArgs e);

        /// <summary>
        /// Read only by OnPaint and the setter does not repaint, so a change shows on the next
        /// paint; the constructor starts it as true.
        /// </summary>
        [Description("Tells the button image is of 3 parts or not. if yes then specify all the 3 images in left, middle and right. else specify image in middle image")]
        public Boolean ThreePartImage
        {
            get
            {
                return _IsThreePartImage;
            }
            set
            {
                _IsThreePartImage = value;
            }
        }

        /// <summary>
        /// Pixels the control grows upward while checked: UpdateState subtracts it from Top and
        /// adds it to Height, and UpdateButton adds it back to Top when unchecked. It also shifts
        /// the vertical centring of caption and subheading while checked.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance"), Browsable(true)]
        public int IncreaseTop
        {
            get
            {
                return m_IncreaseTop;
            }
            set
            {
                m_IncreaseTop = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Pixels added below the normal height while checked; UpdateState adds it to Height
        /// together with IncreaseTop, and the checked centring in OnPaint subtracts it from Height.
        /// </summary>
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance")]
        public int IncreaseBottom
        {
            get
            {
                return m_IncreaseBottom;
            }
            set
            {
                m_IncreaseBottom = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Colour of the left, top and right edge lines drawn in OnPaint; it has an effect only
        /// when BorderWidth is above zero.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), Category("Appearance")]
        public Color BorderColor
        {
            get
            {
                return m_BorderColor;
            }
            set
            {
                m_BorderColor = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Pen width for the edge lines, where zero or less skips them. With Width 100 and
        /// BorderWidth 2 the right line runs at x 98.
        /// </summary>
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance")]
        public int BorderWidth
        {
            get
            {
                return m_BorderWidth;
            }
            set
            {
                m_BorderWidth = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Y of the icon's top-left corner, used only when UseIconTop is true; otherwise OnPaint
        /// centres the icon vertically.
        /// </summary>
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance")]
        public float IconTop
        {
            get
            {
                return m_IconTop;
            }
            set
            {
                m_IconTop = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Chooses between IconTop and vertical centring when OnPaint places the icon.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), Category("Appearance")]
        public bool UseIconTop
        {
            get
            {
                return m_UseIconTop;
            }
            set
            {
                m_UseIconTop = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// X of the icon's top-left corner, used only when UseIconLeft is true; otherwise OnPaint
        /// centres the icon horizontally.
        /// </summary>
        [Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true)]
        public float IconLeft
        {
            get
            {
                return m_IconLeft;
            }
            set
            {
                m_IconLeft = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Chooses between IconLeft and horizontal centring when OnPaint places the icon.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance"), Browsable(true)]
        public bool UseIconLeft
        {
            get
            {
                return m_UseIconLeft;
            }
            set
            {
                m_UseIconLeft = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Icon drawn while hovered. If the pointer is over the control right now it also becomes
        /// the displayed icon at once; otherwise it is picked up by the next mouse move.
        /// </summary>
        [Browsable(true), Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Image HoverIcon
        {
            get
            {
                return this.m_HoverIcon;
            }
            set
            {
                this.m_HoverIcon = value;
                if (this.hover)
                {
                    this.m_Icon = value;
                }
                this.Refresh();
            }
        }

        /// <summary>
        /// Icon drawn while pressed or checked; it replaces the displayed icon at once only while
        /// the down flag is set.
        /// </summary>
        [Browsable(true), Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Image DownIcon
        {
            get
            {
                return this.m_DownIcon;
            }
            set
            {
                this.m_DownIcon = value;
                if (this.down)
                {
                    this.m_Icon = value;
                }
                this.Refresh();
            }
        }

        /// <summary>
        /// Resting icon, shown at once only if the control is enabled, not hovered and not pressed.
        /// Hover code falls back to it when HoverIcon is null, and the normal branches assign it
        /// even when it is null.
        /// </summary>
        [Browsable(true), Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Image NormalIcon
        {
            get
            {
                return this.m_NormalIcon;
            }
            set
            {
                this.m_NormalIcon = value;
                if (!this.hover && !this.down && this.Enabled)
                {
                    this.m_Icon = value;
                }
                this.Refresh();
            }
        }

        /// <summary>
        /// Disabled icon, applied at once only when the control is already disabled; otherwise the
        /// Enabled setter, UpdateButton and OnMouseUp apply it when the disabled look is chosen.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance"), Browsable(true)]
        public Image DisabledIcon
        {
            get
            {
                return this.m_DisabledIcon;
            }
            set
            {
                this.m_DisabledIcon = value;
                if (!Enabled)
                {
                    this.m_Icon = value;
                }
                this.Refresh();
            }
        }

        /// <summary>
        /// Y of the caption, used only when UseTextTop is true; otherwise OnPaint centres the
        /// caption vertically.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance"), Browsable(true)]
        public float TextTop
        {
            get
            {
                return m_TextTop;
            }
            set
            {
                m_TextTop = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Chooses between TextTop and vertical centring for the caption.
        /// </summary>
        [Browsable(true), Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool UseTextTop
        {
            get
            {
                return m_UseTextTop;
            }
            set
            {
                m_UseTextTop = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// X of the caption, used only when UseTextLeft is true; otherwise OnPaint centres the
        /// caption horizontally.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance"), Browsable(true)]
        public float TextLeft
        {
            get
            {
                return m_TextLeft;
            }
            set
            {
                m_TextLeft = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Chooses between TextLeft and horizontal centring for the caption.
        /// </summary>
        [Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true)]
        public bool UseTextLeft
        {
            get
            {
                return m_UseTextLeft;
            }
            set
            {
                m_UseTextLeft = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Picture assigned to PictureBox.Image while hovered and drawn by base.OnPaint beneath the
        /// strip images; it replaces the current picture at once only while hovered.
        /// </summary>
        [Category("Appearance")]
        public Image HoverImage
        {
            get
            {
                return this.m_HoverImage;
            }
            set
            {
                this.m_HoverImage = value;
                if (this.hover)
                {
                    this.Image = value;
                }
                this.Refresh();
            }
        }

        /// <summary>
        /// Picture shown while pressed or checked; it replaces the current picture at once only
        /// while the down flag is set.
        /// </summary>
        [Category("Appearance")]
        public Image DownImage
        {
            get
            {
                return this.m_DownImage;
            }
            set
            {
                this.m_DownImage = value;
                if (this.down)
                {
                    this.Image = value;
                }
                this.Refresh();
            }
        }

        /// <summary>
        /// Resting picture, shown at once only if enabled, not hovered and not pressed. Hover falls
        /// back to it when HoverImage is null, and OnMouseLeave assigns it even when null, which
        /// clears the picture.
        /// </summary>
        [Category("Appearance")]
        public Image NormalImage
        {
            get
            {
                return this.m_NormalImage;
            }
            set
            {
                this.m_NormalImage = value;
                if (!this.hover && !this.down && this.Enabled)
                {
                    this.Image = value;
                }
                this.Refresh();
            }
        }

        /// <summary>
        /// Disabled picture. When it is null the disabled branches keep whatever picture is
        /// showing, except UpdateButton, which swaps a showing DownImage back to NormalImage.
        /// </summary>
        [Category("Appearance")]
        public Image DisabledImage
        {
            get
            {
                return this.m_DisabledImage;
            }
            set
            {
                this.m_DisabledImage = value;
                if (!this.Enabled)
                {
                    this.Image = value;
                }
                this.Refresh();
            }
        }

        /// <summary>
        /// Overridden only to repaint on every assignment; OnTextChanged repaints as well, so a
        /// changed caption is painted twice.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance"), Browsable(true)]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Besides storing the resting colour it pushes the value into base.ForeColor at once,
        /// which is the brush colour OnPaint uses for the caption. Every other state colour falls
        /// back to this one when it is Color.Empty.
        /// </summary>
        [Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true)]
        public Color NormalForeColor
        {
            get
            {
                return this.m_NormalForeColor;
            }
            set
            {
                this.m_NormalForeColor = value;
                base.ForeColor = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Caption colour while pressed or checked; Color.Empty means NormalForeColor is used. It
        /// is not applied until the next state change.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance"), Browsable(true)]
        public Color DownForeColor
        {
            get
            {
                return this.m_DownForeColor;
            }
            set
            {
                this.m_DownForeColor = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Caption colour while hovered; Color.Empty means NormalForeColor is used, and the value
        /// takes effect on the next state change.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), Category("Appearance")]
        public Color HoverForeColor
        {
            get
            {
                return this.m_HoverForeColor;
            }
            set
            {
                this.m_HoverForeColor = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Caption colour while disabled; Color.Empty means NormalForeColor is used, and the value
        /// takes effect when the disabled look is next applied.
        /// </summary>
        [Browsable(true), Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color DisabledForeColor
        {
            get
            {
                return this.m_DisabledForeColor;
            }
            set
            {
                this.m_DisabledForeColor = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// In the designer each assignment also copies the font into NormalFont, so the font chosen
        /// in the Properties window becomes the resting font. At run time the state code assigns
        /// the per-state fonts through this setter, and every assignment repaints at once.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), Category("Appearance")]
        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
                if (this.DesignMode)
                {
                    this.NormalFont = base.Font;
                }
                this.Refresh();
            }
        }

        /// <summary>
        /// Resting font. State code assigns it when the state's own font is null, and OnMouseLeave
        /// assigns it even when null.
        /// </summary>
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance")]
        public Font NormalFont
        {
            get
            {
                return this.m_NormalFont;
            }
            set
            {
                this.m_NormalFont = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Font while pressed or checked; null means NormalFont is used.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), Category("Appearance")]
        public Font DownFont
        {
            get
            {
                return this.m_DownFont;
            }
            set
            {
                this.m_DownFont = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Font while hovered; null means NormalFont is used.
        /// </summary>
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance")]
        public Font HoverFont
        {
            get
            {
                return this.m_HoverFont;
            }
            set
            {
                this.m_HoverFont = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Font while disabled; null means NormalFont is used.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance"), Browsable(true)]
        public Font DisabledFont
        {
            get
            {
                return this.m_DisabledFont;
            }
            set
            {
                this.m_DisabledFont = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Height that UpdateButton restores when the control is unchecked, and the base to which
        /// UpdateState adds IncreaseTop and IncreaseBottom. The constructor seeds it with the
        /// control's height at construction, so unless it is set to the designed height, unchecking
        /// resizes the control to that value.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance"), Browsable(true)]
        public int NormalHeight
        {
            get
            {
                return this.m_NormalHeight;
            }
            set
            {
                this.m_NormalHeight = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), Category("Appearance")]
        public int DownHeight
        {
            get
            {
                return this.m_DownHeight;
            }
            set
            {
                this.m_DownHeight = value;
            }
        }

        /// <summary>
        /// Declared with new semantics, so it hides Control.Enabled: the restyling below runs only
        /// when the property is set through this type. The setter picks the look that matches the
        /// new enabled flag and the current down and hover flags.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance"), Browsable(true)]
        public bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
                // Disabling clears down and hover, so a later re-enable always lands in the normal
                // branch; each disabled colour, font, image and icon is applied only if set, with
                // colour and font falling back to the normal ones.
                if (!this.Enabled)
                {
                    this.down = false;
                    this.hover = false;
                    if (!this.m_DisabledForeColor.IsEmpty)
                    {
                        base.ForeColor = this.m_DisabledForeColor;
                    }
                    else
                    {
                        base.ForeColor = this.m_NormalForeColor;
                    }
                    if (this.m_DisabledFont != null)
                    {
                        this.Font = this.m_DisabledFont;
                    }
                    else
                    {
                        this.Font = this.m_NormalFont;
                    }
                    if (this.m_DisabledImage != null)
                    {
                        base.Image = this.m_DisabledImage;
                    }
                    // OnPaint reads _CurrentState to choose the strip frame, so it is set even
                    // when no DisabledImage exists.
                    _CurrentState = eCurrentState.Disable;
                    if (this.m_DisabledIcon != null)
                    {
                        this.m_Icon = this.m_DisabledIcon;
                    }
                    if (this.m_SubHeadingDisabledFont != null)
                    {
                        this.m_SubHeadingFont = this.m_SubHeadingDisabledFont;
                    }
                    // The subheading colour is copied even when it is Color.Empty; OnPaint then
                    // replaces an empty colour with SubHeadingNormalForeColor.
                    this.m_SubHeadingForeColor = this.m_SubHeadingDisabledForeColor;
                }
                else
                {
                    // Down takes priority over hover. Since disabling clears both flags, these two
                    // branches are reached only when Enabled is set to true on a control that is
                    // already enabled.
                    if (this.down)
                    {
                        if (!this.m_DownForeColor.IsEmpty)
                        {
                            base.ForeColor = this.m_DownForeColor;
                        }
                        else
                        {
                            base.ForeColor = this.m_NormalForeColor;
                        }
                        if (this.m_DownFont != null)
                        {
                            this.Font = this.m_DownFont;
                        }
                        else
                        {
                            this.Font = this.m_NormalFont;
                        }
                        // The comparison skips a redundant Image assignment when the down picture
                        // is already showing.
                        if (this.m_DownImage != null && this.Image != this.m_DownImage)
                        {
                            this.Image = this.m_DownImage;
                        }
                        _CurrentState = eCurrentState.Down;
                        if (this.m_DownIcon != null && this.m_Icon != this.m_DownIcon)
                        {
                            this.m_Icon = this.m_DownIcon;
                        }
                        if (this.m_SubHeadingDownFont != null)
                        {
                            this.m_SubHeadingFont = this.m_SubHeadingDownFont;
                        }
                        this.m_SubHeadingForeColor = this.m_SubHeadingDownForeColor;
                    }
                    else
                    {
                        if (this.hover)
                        {
                            if (!this.m_HoverForeColor.IsEmpty)
                            {
                                base.ForeColor = this.m_HoverForeColor;
                            }
                            else
                            {
                                base.ForeColor = this.m_NormalForeColor;
                            }
                            if (this.m_HoverFont != null)
                            {
                                this.Font = this.m_HoverFont;
                            }
                            else
                            {
                                this.Font = this.m_NormalFont;
                            }
                            // With no HoverImage the normal picture is shown, unlike
                            // UpdateButton's hover branch, which then keeps whatever is showing.
                            if (this.m_HoverImage != null)
                            {
                                this.Image = this.m_HoverImage;
                            }
                            else
                            {
                                this.Image = this.m_NormalImage;
                            }
                            _CurrentState = eCurrentState.Hover;
                            if (this.m_HoverIcon != null)
                            {
                                this.m_Icon = this.m_HoverIcon;
                            }
                            else
                            {
                                this.m_Icon = this.m_NormalIcon;
                            }
                            if (this.m_SubHeadingHoverFont != null)
                            {
                                this.m_SubHeadingFont = this.m_SubHeadingHoverFont;
                            }
                            this.m_SubHeadingForeColor = this.m_SubHeadingHoverForeColor;
                        }
                        else
                        {
                            // The normal look keeps the current picture, icon and font when their
                            // normal values are null, because each is assigned only if set.
                            base.ForeColor = this.m_NormalForeColor;
                            if (this.m_NormalFont != null)
                            {
                                this.Font = this.m_NormalFont;
                            }
                            if (this.m_NormalImage != null)
                            {
                                this.Image = this.m_NormalImage;
                            }
                            _CurrentState = eCurrentState.Normal;
                            if (this.m_NormalIcon != null)
                            {
                                this.m_Icon = this.m_NormalIcon;
                            }
                            if (this.m_SubHeadingNormalFont != null)
                            {
                                this.m_SubHeadingFont = this.m_SubHeadingNormalFont;
                            }
                            this.m_SubHeadingForeColor = this.m_SubHeadingNormalForeColor;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hidden from the designer and not serialized because the state code owns the picture; a
        /// direct assignment lasts only until the next state change.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Image Image
        {
            get
            {
                return base.Image;
            }
            set
            {
                base.Image = value;
            }
        }

        /// <summary>
        /// Hidden from the designer and not serialized; it only forwards to the PictureBox
        /// property.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new ImageLayout BackgroundImageLayout
        {
            get
            {
                return base.BackgroundImageLayout;
            }
            set
            {
                base.BackgroundImageLayout = value;
            }
        }

        /// <summary>
        /// Hidden from the designer and not serialized; the strip images drawn in OnPaint take the
        /// place of a background image.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public new Image BackgroundImage
        {
            get
            {
                return base.BackgroundImage;
            }
            set
            {
                base.BackgroundImage = value;
            }
        }

        /// <summary>
        /// Hidden from the designer and not serialized; it only forwards to the PictureBox
        /// property.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public new Boolean WaitOnLoad
        {
            get
            {
                return base.WaitOnLoad;
            }
            set
            {
                base.WaitOnLoad = value;
            }
        }

        /// <summary>
        /// Left cap strip of the three-part background, holding three equal frames side by side, or
        /// four when ImageContainsDisableImage is true. The setter does not repaint.
        /// </summary>
        public Image LeftImage
        {
            get
            {
                return _LeftImage;
            }
            set
            {
                _LeftImage = value;
            }
        }

        /// <summary>
        /// Middle strip; in three-part mode one frame is stretched between the caps, and in
        /// one-part mode it is the only strip and spans the full width. The setter does not
        /// repaint.
        /// </summary>
        public Image MiddleImage
        {
            get
            {
                return _MidImage;
            }
            set
            {
                _MidImage = value;
            }
        }

        /// <summary>
        /// Right cap strip, drawn just right of the stretched middle; it uses the same frame count
        /// and order as the other strips.
        /// </summary>
        public Image RightImage
        {
            get
            {
                return _RightImage;
            }
            set
            {
                _RightImage = value;
            }
        }

        /// <summary>
        /// Tells OnPaint that each strip holds a fourth, disabled frame; without it a disabled
        /// control draws frame 0, the normal one.
        /// </summary>
        public Boolean ImageContainsDisableImage
        {
            get
            {
                return _ImageHaveDisableImage;
            }
            set
            {
                _ImageHaveDisableImage = value;
            }
        }

        /// <summary>
        /// Buttons of this type under the same Parent with equal GroupName form a group in which
        /// checking one unchecks the others. The values are compared with string equality, so
        /// buttons whose GroupName is null all belong to one group.
        /// </summary>
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Design")]
        public string GroupName
        {
            get
            {
                return this.m_GroupName;
            }
            set
            {
                this.m_GroupName = value;
            }
        }

        /// <summary>
        /// Setting true runs UpdateState, which unchecks the group's other buttons, applies the
        /// down look and grows the control; setting false clears hover and down, reapplies the look
        /// through UpdateButton and shrinks the control. With no Parent, setting true only stores
        /// the flag.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), Category("Appearance")]
        public Boolean Checked
        {
            get
            {
                return this.m_Checked;
            }
            set
            {
                this.m_Checked = value;
                if (m_Checked)
                {
                    // The guard keeps a Checked = true assignment made while UpdateState is
                    // running from starting a nested UpdateState. Setting true again on a checked
                    // button reruns UpdateState, but bPositionAdjusted stops it growing a second
                    // time.
                    if (!this.m_UpdatingState)
                    {
                        this.UpdateState();
                    }
                }
                else
                {
                    // Clearing both flags first makes UpdateButton choose the normal or disabled
                    // look, never the hover one.
                    this.down = false;
                    this.hover = false;
                    UpdateButton();
                    this.Refresh();
                }
            }
        }

        /// <summary>
        /// OnPaint draws SubHeading only when this is true and SubHeading is not empty.
        /// </summary>
        [Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true)]
        public Boolean SubHeadingDisplay
        {
            get
            {
                return this.m_SubHeadingDisplay;
            }
            set
            {
                this.m_SubHeadingDisplay = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Second string drawn after the caption, with its own font, colour and position settings.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance"), Browsable(true)]
        public string SubHeading
        {
            get
            {
                return this.m_SubHeading;
            }
            set
            {
                this.m_SubHeading = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// In the designer the current subheading font is also set at once so the preview shows it;
        /// at run time the normal state branches copy it in.
        /// </summary>
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance")]
        public Font SubHeadingNormalFont
        {
            get
            {
                return this.m_SubHeadingNormalFont;
            }
            set
            {
                this.m_SubHeadingNormalFont = value;
                if (this.DesignMode)
                {
                    this.m_SubHeadingFont = this.m_SubHeadingNormalFont;
                }
                this.Refresh();
            }
        }

        /// <summary>
        /// Subheading font while hovered; null leaves the current subheading font unchanged.
        /// </summary>
        [Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true)]
        public Font SubHeadingHoverFont
        {
            get
            {
                return this.m_SubHeadingHoverFont;
            }
            set
            {
                this.m_SubHeadingHoverFont = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Subheading font while disabled; null leaves the current subheading font unchanged.
        /// </summary>
        [Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true)]
        public Font SubHeadingDisabledFont
        {
            get
            {
                return this.m_SubHeadingDisabledFont;
            }
            set
            {
                this.m_SubHeadingDisabledFont = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Subheading font while pressed or checked; null leaves the current subheading font
        /// unchanged.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), Category("Appearance")]
        public Font SubHeadingDownFont
        {
            get
            {
                return this.m_SubHeadingDownFont;
            }
            set
            {
                this.m_SubHeadingDownFont = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Resting subheading colour; it starts as Color.Empty, and OnPaint uses it whenever the
        /// current subheading colour is empty.
        /// </summary>
        [Browsable(true), Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color SubHeadingNormalForeColor
        {
            get
            {
                return this.m_SubHeadingNormalForeColor;
            }
            set
            {
                this.m_SubHeadingNormalForeColor = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Subheading colour while pressed or checked. It is copied into the current colour even
        /// when empty, and OnPaint then falls back to the normal colour.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), Category("Appearance")]
        public Color SubHeadingDownForeColor
        {
            get
            {
                return this.m_SubHeadingDownForeColor;
            }
            set
            {
                this.m_SubHeadingDownForeColor = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Subheading colour while hovered, copied into the current colour on every hover update.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), Category("Appearance")]
        public Color SubHeadingHoverForeColor
        {
            get
            {
                return this.m_SubHeadingHoverForeColor;
            }
            set
            {
                this.m_SubHeadingHoverForeColor = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Subheading colour while disabled, copied into the current colour when the disabled look
        /// is applied.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance"), Browsable(true)]
        public Color SubHeadingDisabledForeColor
        {
            get
            {
                return this.m_SubHeadingDisabledForeColor;
            }
            set
            {
                this.m_SubHeadingDisabledForeColor = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Chooses SubHeadingTextLeft over horizontal centring for the subheading.
        /// </summary>
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance")]
        public Boolean SubHeadingUseTextLeft
        {
            get
            {
                return this.m_SubHeadingUseTextLeft;
            }
            set
            {
                this.m_SubHeadingUseTextLeft = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// X of the subheading, used only when SubHeadingUseTextLeft is true.
        /// </summary>
        [Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true)]
        public float SubHeadingTextLeft
        {
            get
            {
                return this.m_SubHeadingTextLeft;
            }
            set
            {
                this.m_SubHeadingTextLeft = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Chooses SubHeadingTextTop over vertical centring for the subheading.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance"), Browsable(true)]
        public Boolean SubHeadingUseTextTop
        {
            get
            {
                return this.m_SubHeadingUseTextTop;
            }
            set
            {
                this.m_SubHeadingUseTextTop = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Y of the subheading, used only when SubHeadingUseTextTop is true.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), Category("Appearance")]
        public float SubHeadingTextTop
        {
            get
            {
                return this.m_SubHeadingTextTop;
            }
            set
            {
                this.m_SubHeadingTextTop = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Reapplies the disabled, hover or normal look, never the down one, then restores
        /// NormalHeight and moves Top back down by IncreaseTop. It returns true when every step
        /// ran; any exception is swallowed and gives false, leaving the look partly applied. In the
        /// shown code its only caller is the Checked setter, which ignores the result.
        /// </summary>
        private Boolean UpdateButton()
        {
            Boolean _Result = false;
            try
            {
                if (!this.Enabled)
                {
                    if (this.m_DisabledImage != null)
                    {
                        if (this.Image != this.m_DisabledImage)
                        {
                            this.Image = this.m_DisabledImage;
                        }
                    }
                    else
                    {
                        // With no disabled picture, a down picture left over from the checked
                        // state is swapped for the normal one; any other picture stays.
                        if (this.Image == this.m_DownImage)
                        {
                            this.Image = this.m_NormalImage;
                        }
                    }
                    _CurrentState = eCurrentState.Disable;

                    if (this.m_DisabledIcon != null && this.m_Icon != this.m_DisabledIcon)
                    {
                        this.m_Icon = this.m_DisabledIcon;
                    }
                    if (!this.m_DisabledForeColor.IsEmpty)
                    {
                        base.ForeColor = this.m_DisabledForeColor;
                    }
                    else
                    {
                        base.ForeColor = this.m_NormalForeColor;
                    }
                    if (this.m_DisabledFont != null)
                    {
                        this.Font = this.m_DisabledFont;
                    }
                    else
                    {
                        this.Font = this.m_NormalFont;
                    }
                    if (this.m_SubHeadingDisabledFont != null)
                    {
                        this.m_SubHeadingFont = this.m_SubHeadingDisabledFont;
                    }
                    this.m_SubHeadingForeColor = this.m_SubHeadingDisabledForeColor;
                }
                else
                {
                    // HoverImage and HoverIcon replace the current ones only when set, so with
                    // none the previous picture and icon remain.
                    if (hover)
                    {
                        if (this.m_HoverImage != null && this.Image != this.m_HoverImage)
                        {
                            this.Image = this.m_HoverImage;
                        }
                        _CurrentState = eCurrentState.Hover;
                        if (this.m_HoverIcon != null && this.m_Icon != this.m_HoverIcon)
                        {
                            this.m_Icon = this.m_HoverIcon;
                        }
                        if (!this.m_HoverForeColor.IsEmpty)
                        {
                            base.ForeColor = this.m_HoverForeColor;
                        }
                        else
                        {
                            base.ForeColor = this.m_NormalForeColor;
                        }
                        if (this.m_HoverFont != null)
                        {
                            this.Font = this.m_HoverFont;
                        }
                        else
                        {
                            this.Font = this.m_NormalFont;
                        }
                        if (this.m_SubHeadingHoverFont != null)
                        {
                            this.m_SubHeadingFont = this.m_SubHeadingHoverFont;
                        }
                        this.m_SubHeadingForeColor = this.m_SubHeadingHoverForeColor;
                    }
                    else
                    {
                        // The normal branch assigns NormalImage and NormalIcon even when null, so
                        // an unset normal picture clears the one showing.
                        if (this.Image != this.m_NormalImage)
                        {
                            this.Image = this.m_NormalImage;
                        }
                        _CurrentState = eCurrentState.Normal;
                        if (this.m_Icon != this.m_NormalIcon)
                        {
                            this.m_Icon = this.m_NormalIcon;
                        }
                        base.ForeColor = this.m_NormalForeColor;
                        if (this.m_NormalFont != null)
                        {
                            this.Font = this.m_NormalFont;
                        }
                        if (this.m_SubHeadingNormalFont != null)
                        {
                            this.m_SubHeadingFont = this.m_SubHeadingNormalFont;
                        }
                        this.m_SubHeadingForeColor = this.m_SubHeadingNormalForeColor;
                    }
                }
                // Undoes UpdateState's growth: with NormalHeight 30, IncreaseTop 4 and
                // IncreaseBottom 2, checking takes Top 10 to 6 and Height 30 to 36, and this step
                // gives Height 30 and Top 10 again. Clearing bPositionAdjusted lets the next check
                // grow the control again.
                this.Height = this.m_NormalHeight;
                this.Top = this.Top + this.m_IncreaseTop;
                this.bPositionAdjusted = false;
                _Result = true;
            }
            catch (Exception)
            {
            }
            return _Result;
        }

        /// <summary>
        /// Forwards to PictureBox.SizeMode, which governs how base.OnPaint fits the state picture.
        /// </summary>
        public new PictureBoxSizeMode SizeMode
        {
            get
            {
                return base.SizeMode;
            }
            set
            {
                base.SizeMode = value;
            }
        }

        /// <summary>
        /// Forwards to PictureBox.BorderStyle; this is separate from the edge lines OnPaint draws
        /// from BorderWidth.
        /// </summary>
        public new BorderStyle BorderStyle
        {
            get
            {
                return base.BorderStyle;
            }
            set
            {
                base.BorderStyle = value;
            }
        }

        /// <summary>
        /// Together with NotifyDefault and PerformClick this implements IButtonControl.
        /// </summary>
        public DialogResult DialogResult
        {
            get
            {
                return this.m_DialogResult;
            }
            set
            {
                this.m_DialogResult = value;
            }
        }

        /// <summary>
        /// Called by a form to tell the button whether it is the default button; the flag is stored
        /// in isDefault.
        /// </summary>
        public void NotifyDefault(bool value)
        {
            this.isDefault = value;
        }

        /// <summary>
        /// Raises Click through Control.OnClick directly and skips this class's OnClick, so a
        /// keyboard or programmatic click neither checks the button nor unchecks its siblings, and
        /// never raises RightClick.
        /// </summary>
        public void PerformClick()
        {
            base.OnClick(EventArgs.Empty);
        }

        /// <summary>
        /// Relies on bOtherButton still holding the value set in OnMouseDown: WinForms raises Click
        /// before MouseUp, and OnMouseUp clears the flag. A left click on an unchecked button
        /// checks it before Click handlers run, so they see Checked true; on a checked button Click
        /// is raised without rerunning the group update.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            if (!this.bOtherButton)
            {
                if (!m_Checked)
                {
                    UpdateState();
                }
                base.OnClick(e);
            }
            else
            {
                if (this.RightClick != null)
                {
                    this.RightClick(this, e);
                }
            }
        }

        /// <summary>
        /// Runs on every mouse move. An unchecked button sets hover and shows the down look while
        /// pressed or the hover look otherwise; a checked button always shows the down look. The
        /// hover branch reassigns its values on each move, while the down branches compare first.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (!m_Checked)
            {
                this.hover = true;
                // down stays set between a left press and its release, so moving inside a pressed
                // button keeps the pressed look.
                if (this.down)
                {
                    if (!this.m_DownForeColor.IsEmpty)
                    {
                        base.ForeColor = this.m_DownForeColor;
                    }
                    else
                    {
                        base.ForeColor = this.m_NormalForeColor;
                    }
                    if (this.m_DownFont != null)
                    {
                        this.Font = this.m_DownFont;
                    }
                    else
                    {
                        this.Font = this.m_NormalFont;
                    }
                    if (this.m_DownImage != null && this.Image != this.m_DownImage)
                    {
                        this.Image = this.m_DownImage;
                    }
                    _CurrentState = eCurrentState.Down;
                    if (this.m_DownIcon != null && this.m_Icon != this.m_DownIcon)
                    {
                        this.m_Icon = this.m_DownIcon;
                    }
                    if (this.m_SubHeadingDownFont != null)
                    {
                        this.m_SubHeadingFont = this.m_SubHeadingDownFont;
                    }
                    this.m_SubHeadingForeColor = this.m_SubHeadingDownForeColor;
                }
                else
                {
                    if (!this.m_HoverForeColor.IsEmpty)
                    {
                        base.ForeColor = this.m_HoverForeColor;
                    }
                    else
                    {
                        base.ForeColor = this.m_NormalForeColor;
                    }
                    if (this.m_HoverFont != null)
                    {
                        this.Font = this.m_HoverFont;
                    }
                    else
                    {
                        this.Font = this.m_NormalFont;
                    }
                    if (this.m_HoverImage != null)
                    {
                        this.Image = this.m_HoverImage;
                    }
                    else
                    {
                        this.Image = this.m_NormalImage;
                    }
                    _CurrentState = eCurrentState.Hover;
                    if (this.m_HoverIcon != null)
                    {
                        this.m_Icon = this.m_HoverIcon;
                    }
                    else
                    {
                        this.m_Icon = this.m_NormalIcon;
                    }
                    if (this.m_SubHeadingHoverFont != null)
                    {
                        this.m_SubHeadingFont = this.m_SubHeadingHoverFont;
                    }
                    this.m_SubHeadingForeColor = this.m_SubHeadingHoverForeColor;
                }
            }
            else
            {
                // A checked button keeps the down look whatever the pointer does, and hover is not
                // set for it.
                if (!this.m_DownForeColor.IsEmpty)
                {
                    base.ForeColor = this.m_DownForeColor;
                }
                else
                {
                    base.ForeColor = this.m_NormalForeColor;
                }
                if (this.m_DownFont != null)
                {
                    this.Font = this.m_DownFont;
                }
                else
                {
                    this.Font = this.m_NormalFont;
                }
                if (this.m_DownImage != null && this.Image != this.m_DownImage)
                {
                    this.Image = this.m_DownImage;
                }
                if (this.m_DownIcon != null && this.m_Icon != this.m_DownIcon)
                {
                    this.m_Icon = this.m_DownIcon;
                }
                _CurrentState = eCurrentState.Down;
                if (this.m_SubHeadingDownFont != null)
                {
                    this.m_SubHeadingFont = this.m_SubHeadingDownFont;
                }
                this.m_SubHeadingForeColor = this.m_SubHeadingDownForeColor;
            }
            base.OnMouseMove(e);
        }


        /// <summary>
        /// An unchecked button clears hover and returns to the normal look; a checked one reapplies
        /// the down look. The down flag is left as it is here.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            if (!m_Checked)
            {
                this.hover = false;
                // Font, colour, picture and icon are assigned without null checks, so unset normal
                // values clear the current ones.
                this.Font = this.m_NormalFont;
                this.ForeColor = this.m_NormalForeColor;
                this.Image = this.m_NormalImage;
                _CurrentState = eCurrentState.Normal;
                this.m_Icon = this.m_NormalIcon;
                if (this.m_SubHeadingNormalFont != null)
                {
                    this.m_SubHeadingFont = this.m_SubHeadingNormalFont;
                }
                this.m_SubHeadingForeColor = this.m_SubHeadingNormalForeColor;
            }
            else
            {
                if (!this.m_DownForeColor.IsEmpty)
                {
                    base.ForeColor = this.m_DownForeColor;
                }
                else
                {
                    base.ForeColor = this.m_NormalForeColor;
                }
                if (this.m_DownFont != null)
                {
                    this.Font = this.m_DownFont;
                }
                else
                {
                    this.Font = this.m_NormalFont;
                }
                if (this.m_DownImage != null && this.Image != this.m_DownImage)
                {
                    this.Image = this.m_DownImage;
                }
                _CurrentState = eCurrentState.Down;
                if (this.m_DownIcon != null && this.m_Icon != this.m_DownIcon)
                {
                    this.m_Icon = this.m_DownIcon;
                }
                if (this.m_SubHeadingDownFont != null)
                {
                    this.m_SubHeadingFont = this.m_SubHeadingDownFont;
                }
                this.m_SubHeadingForeColor = this.m_SubHeadingDownForeColor;
            }
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// A non-left button sets bOtherButton, which skips the pressed look here and routes the
        /// coming click to RightClick. A null argument, as passed from PreProcessMessage for Space,
        /// counts as the left button. While checked nothing changes and MouseDown is not raised.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e != null && e.Button != MouseButtons.Left)
                bOtherButton = true;

            if (!m_Checked)
            {
                if (!bOtherButton)
                {
                    if (!this.m_DownForeColor.IsEmpty)
                    {
                        base.ForeColor = this.m_DownForeColor;
                    }
                    else
                    {
                        base.ForeColor = this.m_NormalForeColor;
                    }
                    if (this.m_DownFont != null)
                    {
                        this.Font = this.m_DownFont;
                    }
                    else
                    {
                        this.Font = this.m_NormalFont;
                    }
                    if (this.m_DownImage != null)
                    {
                        this.Image = this.m_DownImage;
                    }
                    _CurrentState = eCurrentState.Down;
                    if (this.m_DownIcon != null)
                    {
                        this.m_Icon = this.m_DownIcon;
                    }
                    if (this.m_SubHeadingDownFont != null)
                    {
                        this.m_SubHeadingFont = this.m_SubHeadingDownFont;
                    }
                    this.m_SubHeadingForeColor = this.m_SubHeadingDownForeColor;
                    // Taking focus makes this control the target of later key messages, which
                    // PreProcessMessage handles.
                    this.Focus();
                    this.OnMouseUp(null);
                    this.down = true;
                    this.Refresh();
                }
                base.OnMouseDown(e);
            }
        }

        /// <summary>
        /// Always clears bOtherButton, even when checked. An unchecked button then clears down,
        /// reapplies the disabled, hover or normal look, repaints and raises MouseUp; a checked one
        /// does nothing else and MouseUp is not raised.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            bOtherButton = false;

            if (!m_Checked)
            {
                this.down = false;
                if (!this.Enabled)
                {
                    if (this.m_DisabledImage != null && this.Image != this.m_DisabledImage)
                    {
                        this.Image = this.m_DisabledImage;
                    }
                    _CurrentState = eCurrentState.Disable;
                    if (this.m_DisabledIcon != null && this.m_Icon != this.m_DisabledIcon)
                    {
                        this.m_Icon = this.m_DisabledIcon;
                    }
                    if (!this.m_DisabledForeColor.IsEmpty)
                    {
                        base.ForeColor = this.m_DisabledForeColor;
                    }
                    else
                    {
                        base.ForeColor = this.m_NormalForeColor;
                    }
                    if (this.m_DisabledFont != null)
                    {
                        this.Font = this.m_DisabledFont;
                    }
                    else
                    {
                        this.Font = this.m_NormalFont;
                    }
                    if (this.m_SubHeadingDisabledFont != null)
                    {
                        this.m_SubHeadingFont = this.m_SubHeadingDisabledFont;
                    }
                    this.m_SubHeadingForeColor = this.m_SubHeadingDisabledForeColor;
                }
                else
                {
                    // After a real release the pointer is usually still over the control, so hover
                    // is set and the hover look wins over the normal one.
                    if (this.hover)
                    {
                        if (this.m_HoverImage != null && this.Image != this.m_HoverImage)
                        {
                            this.Image = this.m_HoverImage;
                        }
                        _CurrentState = eCurrentState.Hover;
                        if (this.m_HoverIcon != null && this.m_Icon != this.m_HoverIcon)
                        {
                            this.m_Icon = this.m_HoverIcon;
                        }
                        if (!this.m_HoverForeColor.IsEmpty)
                        {
                            base.ForeColor = this.m_HoverForeColor;
                        }
                        else
                        {
                            base.ForeColor = this.m_NormalForeColor;
                        }
                        if (this.m_HoverFont != null)
                        {
                            this.Font = this.m_HoverFont;
                        }
                        else
                        {
                            this.Font = this.m_NormalFont;
                        }
                        if (this.m_SubHeadingHoverFont != null)
                        {
                            this.m_SubHeadingFont = this.m_SubHeadingHoverFont;
                        }
                        this.m_SubHeadingForeColor = this.m_SubHeadingHoverForeColor;
                    }
                    else
                    {
                        if (this.Image != this.m_NormalImage)
                        {
                            this.Image = this.m_NormalImage;
                        }
                        _CurrentState = eCurrentState.Normal;
                        if (this.m_Icon != this.m_NormalIcon)
                        {
                            this.m_Icon = this.m_NormalIcon;
                        }
                        base.ForeColor = this.m_NormalForeColor;
                        if (this.m_NormalFont != null)
                        {
                            this.Font = this.m_NormalFont;
                        }
                        if (this.m_SubHeadingNormalFont != null)
                        {
                            this.m_SubHeadingFont = this.m_SubHeadingNormalFont;
                        }
                        this.m_SubHeadingForeColor = this.m_SubHeadingNormalForeColor;
                    }
                }
                this.Refresh();
                base.OnMouseUp(e);
            }
        }

        /// <summary>
        /// Handles the Win32 key-down (256) and key-up (257) messages before normal dispatch. Space
        /// down starts a press, and Enter down clicks at once; releasing Space while holding
        /// clicks, and Escape or Tab cancels the hold. It returns true for every key-down and
        /// key-up message, whichever key, so those messages are treated as handled here.
        /// </summary>
        public override Boolean PreProcessMessage(ref Message msg)
        {
            if (msg.Msg == 257)
            {
                if (this.holdingSpace)
                {
                    if ((int)msg.WParam == 32)
                    {
                        this.OnMouseUp(null);
                        // OnMouseUp restores the look first, then PerformClick raises Click
                        // without checking the button.
                        this.PerformClick();
                    }
                    else
                    {
                        // Escape or Tab releases the hold and restores the look without raising
                        // Click.
                        if ((int)msg.WParam == 27 || (int)msg.WParam == 9)
                        {
                            this.holdingSpace = false;
                            this.OnMouseUp(null);
                        }
                    }
                }
                return true;
            }
            if (msg.Msg == 256)
            {
                if ((int)msg.WParam == 32)
                {
                    this.holdingSpace = true;
                    // The null argument counts as a left press, so OnMouseDown applies the pressed
                    // look and sets down.
                    this.OnMouseDown(null);
                }
                else
                {
                    if ((int)msg.WParam == 13)
                    {
                        this.PerformClick();
                    }
                }
                return true;
            }
            return base.PreProcessMessage(ref msg);
        }

        /// <summary>
        /// Losing focus while Space is held drops the hold and restores the look, so the button
        /// does not stay pressed; a checked button is left in its down look.
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {
            if (!m_Checked)
            {
                this.holdingSpace = false;
                this.OnMouseUp(null);
            }
            base.OnLostFocus(e);
        }

        /// <summary>
        /// Copies img into a new Bitmap, then clones the requested rectangle in the same pixel
        /// format. cropArea must lie inside the image, or Bitmap.Clone throws.
        /// </summary>
        private static Bitmap cropImage(Image img, Rectangle cropArea)
        {
            Bitmap bmpImage = new Bitmap(img);
            Bitmap bmpCrop = bmpImage.Clone(cropArea,
            bmpImage.PixelFormat);
            return (Bitmap)(bmpCrop);
        }

        /// <summary>
        /// Paints in this order: base picture, edge lines, strip images, caption, subheading, icon,
        /// so each later layer covers the earlier ones.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {

            // The ClearType grid-fit hint is set before any drawing, so it applies to the
            // DrawString calls below.
            pe.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            base.OnPaint(pe);

            if (m_BorderWidth > 0)
            {
                // Lines are drawn on the left, top and right edges only; no bottom line is drawn,
                // and a new pen is made for each line.
                pe.Graphics.DrawLine(new Pen(m_BorderColor, m_BorderWidth), 0, 0, 0, this.Height);
                pe.Graphics.DrawLine(new Pen(m_BorderColor, m_BorderWidth), 0, 0, this.Width - m_BorderWidth, 0);
                pe.Graphics.DrawLine(new Pen(m_BorderColor, m_BorderWidth), this.Width - m_BorderWidth, 0, this.Width - m_BorderWidth, this.Height);
            }

            // In three-part mode the strips are drawn only when all three are set; if any is
            // missing, no strip is drawn at all.
            if (_IsThreePartImage == true)
            {
                if (_LeftImage != null && _MidImage != null && _RightImage != null)
                {
                    ImageAttributes imgAttr = new ImageAttributes();
                    imgAttr.SetWrapMode(System.Drawing.Drawing2D.WrapMode.Tile);

                    int _iNumImages = 3;

                    if (_ImageHaveDisableImage)
                        _iNumImages = 4;

                    // Each strip is split into equal frames by integer division: a 90 px strip
                    // gives 30 px frames with three frames, or 22 px with four, dropping the
                    // remainder.
                    int _LeftConsumeWidth = _LeftImage.Width / _iNumImages;
                    int _RightConsumeWidth = _RightImage.Width / _iNumImages;
                    int _MiddleConsumeWidth = _MidImage.Width / _iNumImages;

                    // The middle fills what the caps leave: with Width 200 and 30 px caps it is
                    // 140 px wide starting at x 30, and the right cap is drawn at x 170.
                    int _MiddlePartWidth = this.Width - (_LeftConsumeWidth + _RightConsumeWidth);
                    // The frame index is the enum value, Normal 0, Down 1, Hover 2, Disable 3, so
                    // the frames in every strip must come in that order. Hover with 30 px frames
                    // reads from x 60.
                    int _Position = (int)_CurrentState;

                    // A disabled control without a fourth frame uses frame 0, because index 3
                    // would be past the last of three frames.
                    if (_CurrentState == eCurrentState.Disable && !_ImageHaveDisableImage)
                        _Position = 0;

                    int _LeftPosition = _Position * _LeftConsumeWidth;
                    int _MiddlePosition = _Position * _MiddleConsumeWidth;
                    int _RightPosition = _Position * _RightConsumeWidth;

                    // The middle frame is copied into its own bitmap and drawn with tile wrap mode
                    // across the middle region; every strip is drawn at its own image height, not
                    // the control's height.
                    Image _MidImg = cropImage(_MidImage, new Rectangle(_MiddlePosition, 0, _MiddleConsumeWidth, _MidImage.Height));

                    pe.Graphics.DrawImage(_LeftImage, new Rectangle(0, 0, _LeftConsumeWidth, _LeftImage.Height), _LeftPosition, 0, _LeftConsumeWidth, _LeftImage.Height, GraphicsUnit.Pixel);
                    pe.Graphics.DrawImage(_MidImg, new Rectangle(_LeftConsumeWidth, 0, _MiddlePartWidth, _MidImage.Height), _MiddlePosition, 0, _MiddleConsumeWidth, _MidImage.Height, GraphicsUnit.Pixel, imgAttr);
                    pe.Graphics.DrawImage(_RightImage, new Rectangle(_LeftConsumeWidth + _MiddlePartWidth, 0, _RightConsumeWidth, _RightImage.Height), _RightPosition, 0, _RightConsumeWidth, _RightImage.Height, GraphicsUnit.Pixel);

                }
            }
            else
            {
                // One-part mode uses only MiddleImage and draws its state frame across the full
                // control width.
                if (_MidImage != null)
                {
                    pe.Graphics.Clear(Color.Red);
                    ImageAttributes imgAttr = new ImageAttributes();
                    imgAttr.SetWrapMode(System.Drawing.Drawing2D.WrapMode.Tile);

                    int _iNumImages = 3;

                    if (_ImageHaveDisableImage)
                        _iNumImages = 4;

                    int _TotalW = this.Width;
                    // Frame width and index follow the same rules as the three-part path.
                    int _MidConsumeWidth = _MidImage.Width / _iNumImages;
                    int _Position = (int)_CurrentState;

                    if (_CurrentState == eCurrentState.Disable && !_ImageHaveDisableImage)
                        _Position = 0;

                    int _MidPosition = _Position * _MidConsumeWidth;

                    Image _MidImg = cropImage(_MidImage, new Rectangle(_MidPosition, 0, _MidConsumeWidth, _MidImage.Height));

                    pe.Graphics.DrawImage(_MidImg, new Rectangle(0, 0, _TotalW, _MidImage.Height), _MidPosition, 0, _MidConsumeWidth, _MidImage.Height, GraphicsUnit.Pixel, imgAttr);
                }
            }

            // The caption uses the current base ForeColor and Font, that is, whatever the last
            // state change assigned.
            if (!String.IsNullOrEmpty(Text) && pe != null && Font != null)
            {
                SolidBrush brBackColor = new SolidBrush(this.ForeColor);
                SizeF _SelfSize = pe.Graphics.MeasureString(Text, Font);
                PointF drawPoint = new PointF();

                // TextTop wins when enabled. Otherwise a checked button centres the caption in
                // Height minus both increases, and an unchecked one centres it in the full Height,
                // with integer halves: Height 36, IncreaseTop 4, IncreaseBottom 2 and a 14 px
                // caption give 15 - 7 = 8.
                if (this.m_UseTextTop == true)
                    drawPoint.Y = this.m_TextTop;
                else if (this.m_Checked == true)
                    drawPoint.Y = ((this.Height - this.m_IncreaseBottom - this.m_IncreaseTop) / 2) - (_SelfSize.Height / 2);
                else
                    drawPoint.Y = (this.Height / 2) - (_SelfSize.Height / 2);


                // Horizontal centring also halves Width with integer division; Width 101 and a 40
                // px caption give 50 - 20 = 30.
                if (this.m_UseTextLeft == true)
                    drawPoint.X = this.m_TextLeft;
                else
                    drawPoint.X = (this.Width / 2) - (_SelfSize.Width / 2);

                pe.Graphics.DrawString(Text, Font, brBackColor, drawPoint);
            }

            // The subheading is drawn only when it is switched on and its text is not empty.
            if (this.m_SubHeadingDisplay && !String.IsNullOrEmpty(this.m_SubHeading) && pe != null)
            {
                // Missing current font and colour are filled from the normal subheading values,
                // and the fills stay in the fields for later paints.
                if (this.m_SubHeadingFont == null)
                {
                    this.m_SubHeadingFont = this.m_SubHeadingNormalFont;
                }
                if (this.m_SubHeadingForeColor == Color.Empty)
                {
                    this.m_SubHeadingForeColor = this.m_SubHeadingNormalForeColor;
                }
                SolidBrush brBackColor = new SolidBrush(this.m_SubHeadingForeColor);
                SizeF stringSize = pe.Graphics.MeasureString(m_SubHeading, m_SubHeadingFont);
                PointF drawPoint = new PointF();
                // Placement follows the caption's rules, so with no explicit offsets caption and
                // subheading are centred on the same point; set SubHeadingTextTop or
                // SubHeadingTextLeft to separate them.
                if (m_SubHeadingUseTextTop)
                {
                    drawPoint.Y = m_SubHeadingTextTop;
                }
                else if (m_Checked)
                {
                    drawPoint.Y = ((this.Height - this.m_IncreaseBottom - this.m_IncreaseTop) / 2) - (stringSize.Height / 2);
                }
                else
                {
                    drawPoint.Y = (this.Height / 2) - (stringSize.Height / 2);
                }
                if (m_SubHeadingUseTextLeft)
                {
                    drawPoint.X = m_SubHeadingTextLeft;
                }
                else
                {
                    drawPoint.X = (this.Width / 2) - (stringSize.Width / 2);
                }
                pe.Graphics.DrawString(m_SubHeading, m_SubHeadingFont, brBackColor, drawPoint);
            }

            // The icon is drawn last, at its own pixel size, on top of everything else.
            if (pe != null && m_Icon != null)
            {
                PointF iconPoint = new PointF();
                if (m_UseIconTop)
                {
                    iconPoint.Y = m_IconTop;
                }
                else
                {
                    // Centring uses integer halves of both sizes: Height 30 and a 16 px icon put
                    // the top at 15 - 8 = 7.
                    iconPoint.Y = (this.Height / 2) - (m_Icon.Height / 2);
                }
                if (m_UseIconLeft)
                {
                    iconPoint.X = m_IconLeft;
                }
                else
                {
                    iconPoint.X = (this.Width / 2) - (m_Icon.Width / 2);
                }
                pe.Graphics.DrawImage(m_Icon, new RectangleF(iconPoint.X, iconPoint.Y, m_Icon.Width, m_Icon.Height));
            }
        }

        /// <summary>
        /// Repaints before raising TextChanged, so handlers run after the new caption has been
        /// painted.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            this.Refresh();
            base.OnTextChanged(e);
        }

        /// <summary>
        /// Makes this button the checked one of its group: it unchecks matching siblings, applies
        /// the down look and grows the control once. It does nothing when there is no Parent, and
        /// it looks only at direct children of that Parent. Any exception is swallowed after the
        /// flag is reset.
        /// </summary>
        private void UpdateState()
        {
            this.SuspendLayout();
            if (this.Parent != null)
            {
                try
                {
                    this.m_UpdatingState = true;
                    foreach (object ctrl in this.Parent.Controls)
                    {
                        if (ctrl is cMRStyleTabBtn)
                        {
                            cMRStyleTabBtn ctrlTabBtn = (cMRStyleTabBtn)ctrl;
                            // Siblings are matched by equal GroupName and a different Name, so a
                            // button that shares this button's Name is not unchecked. Assigning
                            // false runs the sibling's Checked setter, which shrinks and restyles
                            // it.
                            if (ctrlTabBtn.Checked && ctrlTabBtn.GroupName == this.GroupName && ctrlTabBtn.Name != this.Name)
                            {
                                ctrlTabBtn.Checked = false;
                            }
                        }
                    }
                    // The field is set directly, not through Checked, so the setter does not start
                    // UpdateState again.
                    this.m_Checked = true;
                    if (!this.m_DownForeColor.IsEmpty)
                    {
                        base.ForeColor = this.m_DownForeColor;
                    }
                    else
                    {
                        base.ForeColor = this.m_NormalForeColor;
                    }
                    if (this.m_DownFont != null)
                    {
                        this.Font = this.m_DownFont;
                    }
                    else
                    {
                        this.Font = this.m_NormalFont;
                    }
                    if (this.m_DownImage != null)
                    {
                        this.Image = this.m_DownImage;
                    }
                    _CurrentState = eCurrentState.Down;
                    if (this.m_DownIcon != null)
                    {
                        this.m_Icon = this.m_DownIcon;
                    }
                    if (this.m_SubHeadingDownFont != null)
                    {
                        this.m_SubHeadingFont = this.m_SubHeadingDownFont;
                    }
                    this.m_SubHeadingForeColor = this.m_SubHeadingDownForeColor;
                    // Growth happens only once per check. With Top 10, NormalHeight 30,
                    // IncreaseTop 4 and IncreaseBottom 2, the control moves to Top 6 with Height
                    // 36, and bPositionAdjusted blocks a second shift until UpdateButton clears
                    // it.
                    if (!this.bPositionAdjusted)
                    {
                        this.Top = this.Top - this.m_IncreaseTop;
                        this.Height = this.m_NormalHeight + this.m_IncreaseTop + this.m_IncreaseBottom;
                        this.Refresh();
                        this.bPositionAdjusted = true;
                    }
                    // The flag is cleared on both the normal and the exception path, so later
                    // Checked = true assignments run UpdateState again.
                    this.m_UpdatingState = false;
                }
                catch
                {
                    this.m_UpdatingState = false;
                }
            }
        }

        /// <summary>
        /// The numeric values are the frame indexes OnPaint reads from the strips, so reordering
        /// them changes which frame each state draws.
        /// </summary>
        private enum eCurrentState { Normal = 0, Down, Hover, Disable };

        public cMRStyleTabBtn()
            : base()
        {

            this.m_SubHeading = string.Empty;

            // Three-part drawing is the default, so OnPaint needs LeftImage, MiddleImage and
            // RightImage unless ThreePartImage is turned off.
            _IsThreePartImage = true;

            // NormalHeight starts as the control's height at construction; DownHeight gets the
            // same starting value.
            this.m_NormalHeight = this.Height;
            this.m_DownHeight = this.Height;

            // Double buffering and all-painting-in-WM_PAINT draw each of the frequent Refresh
            // calls through an off-screen buffer.
            this.DoubleBuffered = true;

            SetStyle(ControlStyles.AllPaintingInWmPaint| ControlStyles.OptimizedDoubleBuffer, true);
        }

        private DialogResult m_DialogResult;

        /// <summary>
        /// Raised from OnClick, instead of Click, when the click began with a non-left mouse
        /// button.
        /// </summary>
        public event delRightClick RightClick;

        Image m_HoverImage;
        Image m_DownImage;
        Image m_NormalImage;
        Image m_DisabledImage;
        /// <summary>
        /// Set by OnMouseMove while the button is unchecked; cleared by OnMouseLeave, by disabling
        /// and by unchecking.
        /// </summary>
        Boolean hover = false;
        /// <summary>
        /// Set at the end of OnMouseDown for a left press; cleared by OnMouseUp, by disabling and
        /// by unchecking.
        /// </summary>
        Boolean down = false;
        Boolean isDefault = false;
        /// <summary>
        /// Set while Space is held down; cleared by Escape, Tab or losing focus.
        /// </summary>
        Boolean holdingSpace = false;
        string m_GroupName;
        Boolean m_Checked;
        /// <summary>
        /// Set while UpdateState runs, so a Checked = true assignment does not start a nested
        /// UpdateState.
        /// </summary>
        Boolean m_UpdatingState;
        Color m_NormalForeColor;
        Color m_DownForeColor;
        Color m_HoverForeColor;
        Color m_DisabledForeColor;
        Font m_NormalFont;
        Font m_DownFont;
        Font m_HoverFont;
        Font m_DisabledFont;
        int m_NormalHeight;
        int m_DownHeight;
        /// <summary>
        /// Records a non-left press from OnMouseDown until OnMouseUp, so OnClick can route the
        /// click to RightClick.
        /// </summary>
        Boolean bOtherButton = false;

        float m_TextTop = 0F;
        Boolean m_UseTextTop = false;

        float m_TextLeft = 0F;
        Boolean m_UseTextLeft = false;
        /// <summary>
        /// Icon OnPaint draws; every state change copies one of the four state icons into it.
        /// </summary>
        Image m_Icon;
        Image m_DisabledIcon;
        Image m_DownIcon;
        Image m_HoverIcon;
        Image m_NormalIcon;

        float m_IconLeft = 0F;
        float m_IconTop = 0F;
        Boolean m_UseIconLeft = false;
        Boolean m_UseIconTop = false;

        int m_BorderWidth = 0;
        Color m_BorderColor;

        int m_IncreaseTop = 0;
        int m_IncreaseBottom = 0;

        /// <summary>
        /// True while the control is grown by UpdateState, so a repeated check does not shift it
        /// twice; UpdateButton clears it.
        /// </summary>
        Boolean bPositionAdjusted = false;

        Boolean m_SubHeadingDisplay = false;

        string m_SubHeading = string.Empty;

        /// <summary>
        /// Current subheading colour, copied from the state colours and read by OnPaint.
        /// </summary>
        Color m_SubHeadingForeColor = Color.Empty;
        Color m_SubHeadingNormalForeColor = Color.Empty;
        Color m_SubHeadingDownForeColor = Color.Empty;
        Color m_SubHeadingHoverForeColor = Color.Empty;
        Color m_SubHeadingDisabledForeColor = Color.Empty;

        /// <summary>
        /// Current subheading font, copied from the state fonts when they are set and read by
        /// OnPaint.
        /// </summary>
        Font m_SubHeadingFont;
        Font m_SubHeadingNormalFont;
        Font m_SubHeadingDownFont;
        Font m_SubHeadingHoverFont;
        Font m_SubHeadingDisabledFont;

        float m_SubHeadingTextLeft = 0F;
        float m_SubHeadingTextTop = 0F;
        Boolean m_SubHeadingUseTextTop = false;
        Boolean m_SubHeadingUseTextLeft = false;

        Image _LeftImage, _RightImage, _MidImage;
        Boolean _ImageHaveDisableImage = false;

        /// <summary>
        /// State OnPaint uses to choose the strip frame; each mouse, keyboard, Enabled or Checked
        /// change sets it.
        /// </summary>
        eCurrentState _CurrentState = eCurrentState.Normal;

        /// <summary>
        /// Backing field of ThreePartImage; it selects the three-strip or one-strip path in
        /// OnPaint.
        /// </summary>
        Boolean _IsThreePartImage;
    }
}
