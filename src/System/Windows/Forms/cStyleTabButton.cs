#pragma warning disable 1591

namespace System.Windows.Forms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    /// <summary>
    ///    <para>
    ///       Represents a tab-style button built on a picture box, which shows
    ///       images, icons, fonts and colors that depend on its state.
    ///    </para>
    /// </summary>
    public class cStyleTabButton : PictureBox, IButtonControl
    {
        private DialogResult m_DialogResult;
        /// <summary>
        ///    <para>Initializes a new instance of the <see cref='System.Windows.Forms.cStyleTabButton'/> class.</para>
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public cStyleTabButton()
        {
            // Both heights start at the height the control has when constructed. Checking and
            // unchecking then leave the size unchanged until NormalHeight or DownHeight is set.
            this.m_NormalHeight = Height;
            this.m_DownHeight = Height;
            // Every state change calls Refresh, and OnPaint draws text and icon over the image.
            // Buffering keeps those layers from flickering.
            DoubleBuffered = true;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        ///    <para>
        ///       The font used to draw the text on Windows versions before 6.
        ///    </para>
        /// </summary>
        public System.Drawing.Font AlternateFont
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_AlternateFont; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_AlternateFont = value; }
        }

        /// <summary>
        ///    <para>
        ///       The font used to draw the text on Windows version 6 and later.
        ///    </para>
        /// </summary>
        public System.Drawing.Font MainFont
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_MainFont; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_MainFont = value; }
        }

        /// <summary>
        ///    <para>
        ///       The y position of the icon, used when UseIconTop is true.
        ///    </para>
        /// </summary>
        [
          Browsable(true),
          Category("Appearance"),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
        ]
        public float IconTop
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_IconTop; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_IconTop = value; Refresh(); }
        }

        /// <summary>
        ///    <para>
        ///       Places the icon at IconTop instead of centering it vertically.
        ///    </para>
        /// </summary>
        [
          Browsable(true),
          Category("Appearance"),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
        ]
        public bool UseIconTop
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_UseIconTop; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_UseIconTop = value; Refresh(); }
        }

        /// <summary>
        ///    <para>
        ///       The x position of the icon, used when UseIconLeft is true.
        ///    </para>
        /// </summary>
        [
          Browsable(true),
          Category("Appearance"),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
        ]
        public float IconLeft
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_IconLeft; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_IconLeft = value; Refresh(); }
        }

        /// <summary>
        ///    <para>
        ///       Places the icon at IconLeft instead of centering it horizontally.
        ///    </para>
        /// </summary>
        [
          Browsable(true),
          Category("Appearance"),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
        ]
        public bool UseIconLeft
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_UseIconLeft; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_UseIconLeft = value; Refresh(); }
        }

        /// <summary>
        ///    <para>
        ///       The icon used with a hover style.
        ///    </para>
        /// </summary>
        [
          Browsable(true),
          Category("Appearance"),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
        ]
        public Image HoverIcon
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_HoverIcon; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_HoverIcon = value;
                // The current icon is replaced only while hovering. Otherwise the new icon is
                // picked up at the next state change.
                if (this.hover)
                {
                    this.m_Icon = value;
                }
                Refresh();
            }
        }

        /// <summary>
        ///    <para>
        ///       The icon used when the control is down.
        ///    </para>
        /// </summary>
        [
          Browsable(true),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
          Category("Appearance")
        ]
        public Image DownIcon
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_DownIcon; }
            // down is the transient press flag, not Checked. While not pressed, the new icon is
            // applied at the next state change.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_DownIcon = value; if (this.down) { this.m_Icon = value; } Refresh(); }
        }

        /// <summary>
        ///    <para>
        ///       The normal icon used with the control.
        ///    </para>
        /// </summary>
        [
          Browsable(true),
          Category("Appearance"),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
        ]
        public Image NormalIcon
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_NormalIcon; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_NormalIcon = value;
                // Applied at once only in the plain normal state: not hovered, not pressed and
                // enabled.
                if (!this.hover && !this.down && Enabled)
                {
                    this.m_Icon = value;
                }
                Refresh();
            }
        }

        /// <summary>
        ///    <para>
        ///       The icon used with a disabled style.
        ///    </para>
        /// </summary>
        [
          Browsable(true),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
          Category("Appearance")
        ]
        public Image DisabledIcon
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_DisabledIcon; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_DisabledIcon = value;
                // Applied at once only while disabled.
                if (!Enabled)
                {
                    this.m_Icon = value;
                }
                Refresh();
            }
        }

        /// <summary>
        ///    <para>
        ///       The y position of the text, used when UseTextTop is true.
        ///    </para>
        /// </summary>
        [
          Browsable(true),
          Category("Appearance"),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
        ]
        public float TextTop
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_TextTop; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_TextTop = value; Refresh(); }
        }

        /// <summary>
        ///    <para>
        ///       Places the text at TextTop instead of centering it vertically.
        ///    </para>
        /// </summary>
        [
          Browsable(true),
          Category("Appearance"),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
        ]
        public bool UseTextTop
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_UseTextTop; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_UseTextTop = value; Refresh(); }
        }

        /// <summary>
        ///    <para>
        ///       The x position of the text, used when UseTextLeft is true.
        ///    </para>
        /// </summary>
        [
          Browsable(true),
          Category("Appearance"),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
        ]
        public float TextLeft
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_TextLeft; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_TextLeft = value; Refresh(); }
        }

        /// <summary>
        ///    <para>
        ///       Places the text at TextLeft instead of centering it horizontally.
        ///    </para>
        /// </summary>
        [
          Browsable(true),
          Category("Appearance"),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
        ]
        public bool UseTextLeft
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_UseTextLeft; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_UseTextLeft = value; Refresh(); }
        }

        /// <summary>
        ///    <para>
        ///       The image used with a hover style.
        ///       This image may not be used if a hover image is not set.
        ///    </para>
        /// </summary>
        [
          Category("Appearance")
        ]
        public Image HoverImage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_HoverImage; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_HoverImage = value;
                // Image follows the same rule as the hover icon. It is replaced only while
                // hovering.
                if (this.hover)
                {
                    Image = value;
                }
                Refresh();
            }
        }

        /// <summary>
        ///    <para>
        ///       The image used when the control is down.
        ///    </para>
        /// </summary>
        [
          Category("Appearance")
        ]
        public Image DownImage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_DownImage; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_DownImage = value; if (this.down) { Image = value; } Refresh(); }
        }

        /// <summary>
        ///    <para>
        ///       The normal image used with the control.
        ///    </para>
        /// </summary>
        [
          Category("Appearance")
        ]
        public Image NormalImage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_NormalImage; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_NormalImage = value;
                // Shown at once only in the plain normal state.
                if (!this.hover && !this.down && Enabled)
                {
                    Image = value;
                }
                Refresh();
            }
        }

        /// <summary>
        ///    <para>
        ///       The image used with a disabled style.
        ///       This image may not be used if a disabled image is not set.
        ///    </para>
        /// </summary>
        [
          Category("Appearance")
        ]
        public Image DisabledImage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_DisabledImage; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_DisabledImage = value;
                if (!Enabled)
                {
                    Image = value;
                }
                Refresh();
            }
        }

        /// <summary>
        ///    <para>
        ///       The text drawn on the control.
        ///    </para>
        /// </summary>
        [
          Browsable(true),
          Category("Appearance"),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
        ]
        public override string Text
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return base.Text; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                base.Text = value;
                Refresh();
            }
        }

        /// <summary>
        ///    <para>
        ///       The color used with a normal style.
        ///    </para>
        /// </summary>
        [
          Browsable(true),
          Category("Appearance"),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
        ]
        public Color NormalForeColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_NormalForeColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_NormalForeColor = value;
                // Written to base.ForeColor at once, whatever the current state. The other colors
                // take effect only at the next state change.
                base.ForeColor = value;
                Refresh();
            }
        }

        /// <summary>
        ///    <para>
        ///       The color used with a down style.
        ///    </para>
        /// </summary>
        [
          Browsable(true),
          Category("Appearance"),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
        ]
        public Color DownForeColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_DownForeColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Only stored. It is applied the next time the button is pressed, checked or
                // hovered while down.
                this.m_DownForeColor = value;
                Refresh();
            }
        }

        /// <summary>
        ///    <para>
        ///       The color used with a hover style.
        ///    </para>
        /// </summary>
        [
          Browsable(true),
          Category("Appearance"),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
        ]
        public Color HoverForeColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_HoverForeColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_HoverForeColor = value;
                Refresh();
            }
        }

        /// <summary>
        ///    <para>
        ///       The color used with a disabled style.
        ///    </para>
        /// </summary>
        [
          Browsable(true),
          Category("Appearance"),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
        ]
        public Color DisabledForeColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_DisabledForeColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_DisabledForeColor = value;
                Refresh();
            }
        }

        /// <summary>
        ///    <para>
        ///       The font of the control; setting it also sets the normal font.
        ///    </para>
        /// </summary>
        [
          Browsable(true),
          Category("Appearance"),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
        ]
        public override Font Font
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return base.Font; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                base.Font = value;
                // Reads back base.Font rather than value. For a null value, NormalFont therefore
                // receives the inherited font the control actually uses.
                this.NormalFont = base.Font;
                Refresh();
            }
        }

        /// <summary>
        ///    <para>
        ///       The font used with a normal style.
        ///       This font may not be used if a normal font is not set.
        ///    </para>
        /// </summary>
        [
          Browsable(true),
          Category("Appearance"),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
        ]
        public Font NormalFont
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_NormalFont; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_NormalFont = value;
                Refresh();
            }
        }

        /// <summary>
        ///    <para>
        ///       The font used with a down style.
        ///       This font may not be used if a down font is not set.
        ///    </para>
        /// </summary>
        [
          Browsable(true),
          Category("Appearance"),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
        ]
        public Font DownFont
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_DownFont; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_DownFont = value;
                Refresh();
            }
        }

        /// <summary>
        ///    <para>
        ///       The font used with a hover style.
        ///       This font may not be used if a hover font is not set.
        ///    </para>
        /// </summary>
        [
          Browsable(true),
          Category("Appearance"),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
        ]
        public Font HoverFont
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_HoverFont; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_HoverFont = value;
                Refresh();
            }
        }

        /// <summary>
        ///    <para>
        ///       The font used with a disabled style.
        ///       This font may not be used if a disabled font is not set.
        ///    </para>
        /// </summary>
        [
          Browsable(true),
          Category("Appearance"),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
        ]
        public Font DisabledFont
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_DisabledFont; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_DisabledFont = value;
                Refresh();
            }
        }

        /// <summary>
        ///    <para>
        ///       The height used with a normal style.
        ///    </para>
        /// </summary>
        [
          Browsable(true),
          Category("Appearance"),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
        ]
        public int NormalHeight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_NormalHeight; }
            // Does not resize the control. It takes effect at the next UpdateButton.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_NormalHeight = value; }
        }

        /// <summary>
        ///    <para>
        ///       The height used with a down style.
        ///    </para>
        /// </summary>
        [
          Browsable(true),
          Category("Appearance"),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
        ]
        public int DownHeight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_DownHeight; }
            // Does not resize the control. It takes effect the next time the button is checked.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_DownHeight = value; }
        }

        /// <summary>
        ///    <para>
        ///       Gets or sets a value indicating whether the control is
        ///       enabled.
        ///    </para>
        /// </summary>
        [
          Browsable(true),
          Category("Appearance"),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
        ]
        public new bool Enabled
        {
            // Declared with new, not override. Only calls made through a cStyleTabButton reference
            // apply the state styles. Setting Enabled through a Control reference changes
            // base.Enabled alone.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return base.Enabled; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Set first, so the Enabled test below reads the new value.
                base.Enabled = value;
                if (!Enabled)
                {
                    // Disabling clears the press and hover flags, so re-enabling starts from the
                    // state they imply.
                    this.down = false;
                    this.hover = false;
                    base.ForeColor = this.m_DisabledForeColor;
                    if (this.m_DisabledFont != null)
                    {
                        // Goes through the Font override, which also copies the result into
                        // NormalFont.
                        Font = this.m_DisabledFont;
                    }
                    if (this.m_DisabledImage != null)
                    {
                        base.Image = this.m_DisabledImage;
                    }
                    if (this.m_DisabledIcon != null)
                    {
                        this.m_Icon = this.m_DisabledIcon;
                    }
                }
                else
                {
                    if (this.down)
                    {
                        base.ForeColor = this.m_DownForeColor;
                        if (this.m_DownFont != null)
                        {
                            Font = this.m_DownFont;
                        }
                        if (this.m_DownImage != null)
                        {
                            if (this.Image != this.m_DownImage)
                            {
                                Image = this.m_DownImage;
                            }
                        }
                        if (this.m_DownIcon != null)
                        {
                            if (this.m_Icon != this.m_DownIcon)
                            {
                                this.m_Icon = this.m_DownIcon;
                            }
                        }
                    }
                    else if (this.hover)
                    {
                        base.ForeColor = this.m_HoverForeColor;
                        if (this.m_HoverFont != null)
                        {
                            Font = this.m_HoverFont;
                        }
                        if (this.m_HoverImage != null)
                        {
                            Image = this.m_HoverImage;
                        }
                        else
                        {
                            Image = this.m_NormalImage;
                        }
                        if (this.m_HoverIcon != null)
                        {
                            this.m_Icon = this.m_HoverIcon;
                        }
                        else
                        {
                            this.m_Icon = this.m_NormalIcon;
                        }
                    }
                    else //if normal
                    {
                        base.ForeColor = this.m_NormalForeColor;
                        if (this.m_NormalFont != null)
                        {
                            Font = this.m_NormalFont;
                        }
                        if (this.m_NormalImage != null)
                        {
                            Image = this.m_NormalImage;
                        }
                        if (this.m_NormalIcon != null)
                        {
                            this.m_Icon = this.m_NormalIcon;
                        }
                    }
                }
            }
        }

        /// <summary>
        ///    <para>
        ///       Gets or sets the image that is displayed by a
        ///           PictureBox.
        ///    </para>
        /// </summary>
        [
          Browsable(false),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public new System.Drawing.Image Image
        {
            // Hidden from the designer and not serialized. At run time the shown picture comes
            // from the state images.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return base.Image; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { base.Image = value; }
        }

        /// <summary>
        ///    <para>
        ///       Gets or sets the the background image layout used for a control
        ///       as
        ///       defined in the ImageLayout enumeration.
        ///    </para>
        /// </summary>
        [
          Browsable(false),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public new ImageLayout BackgroundImageLayout
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return base.BackgroundImageLayout; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { base.BackgroundImageLayout = value; }
        }

        /// <summary>
        ///    <para>
        ///       Gets or sets the background image for
        ///       the control.
        ///    </para>
        /// </summary>
        [
          Browsable(false),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public new Image BackgroundImage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return base.BackgroundImage; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { base.BackgroundImage = value; }
        }

        /// <summary>
        ///    <para>
        ///       This property is not relevant for this class.
        ///    </para>
        /// </summary>
        [
          DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
          Browsable(false)
        ]
        public new bool WaitOnLoad
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return base.WaitOnLoad; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { base.WaitOnLoad = value; }
        }

        /// <summary>
        ///    <para>
        ///       Gets and sets the group name used with this object.
        ///    </para>
        /// </summary>
        [
          Browsable(true),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
          Category("Design")
        ]
        public string GroupName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_GroupName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_GroupName = value; }
        }

        /// <summary>
        ///    <para>
        ///       Gets and sets the Checked property for this object.
        ///    </para>
        /// </summary>
        [
          Browsable(true),
          Category("Appearance"),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
        ]
        public bool Checked
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_Checked; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Stored before UpdateState runs, so Checked reads true during the group update.
                this.m_Checked = value;
                if (this.m_Checked)
                {
                    // Setting true while already true runs the group update again, unless that
                    // update is already in progress.
                    if (!this.m_UpdatingState)
                    {
                        UpdateState();
                    }
                }
                else
                {
                    // Clears the press and hover flags so the normal look is restored even when
                    // the mouse is over the button. UpdateButton also restores NormalHeight.
                    this.down = false;
                    this.hover = false;
                    UpdateButton();
                    Refresh();
                }
            }
        }

        /// <summary>
        /// Applies the look for the current unchecked state and then sets Height to NormalHeight.
        /// Returns false when any step throws, and the exception is swallowed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool UpdateButton()
        {
            bool updated = false;
            try
            {
                if (!Enabled)
                {
                    if (this.m_DisabledImage != null)
                    {
                        if (Image != this.m_DisabledImage)
                        {
                            Image = this.m_DisabledImage;
                        }
                    }
                    if (this.m_DisabledIcon != null)
                    {
                        if (this.m_Icon != this.m_DisabledIcon)
                        {
                            this.m_Icon = this.m_DisabledIcon;
                        }
                    }
                    base.ForeColor = this.m_DisabledForeColor;
                    if (this.m_DisabledFont != null)
                    {
                        Font = this.m_DisabledFont;
                    }
                }
                else
                {
                    if (this.hover)
                    {

                        if (this.m_HoverImage != null)
                        {
                            if (Image != this.m_HoverImage)
                            {
                                Image = this.m_HoverImage;
                            }
                        }
                        if (this.m_HoverIcon != null)
                        {
                            if (this.m_Icon != this.m_HoverIcon)
                            {
                                this.m_Icon = this.m_HoverIcon;
                            }
                        }
                        base.ForeColor = this.m_HoverForeColor;
                        if (this.m_HoverFont != null)
                        {
                            Font = this.m_HoverFont;
                        }

                    }
                    else
                    {
                        // The normal branch assigns even null values. The disabled and hover
                        // branches keep the current image or icon when theirs is null.
                        if (Image != this.m_NormalImage)
                        {
                            Image = this.m_NormalImage;
                        }
                        if (this.m_Icon != this.m_NormalIcon)
                        {
                            this.m_Icon = this.m_NormalIcon;
                        }
                        base.ForeColor = this.m_NormalForeColor;
                        if (this.m_NormalFont != null)
                        {
                            Font = this.m_NormalFont;
                        }
                    }
                }
                // This is what undoes DownHeight when a button leaves the checked state.
                Height = this.m_NormalHeight;
                updated = true;
            }
            catch { }
            return updated;
        }

        /// <summary>
        ///    <para>
        ///       Gets or sets a value indicating the size and
        ///       position of the control.
        ///    </para>
        /// </summary>
        public new PictureBoxSizeMode SizeMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return base.SizeMode; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { base.SizeMode = value; }
        }

        /// <summary>
        ///    <para>
        ///       Gets or sets the desired border style.
        ///    </para>
        /// </summary>
        public new BorderStyle BorderStyle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return base.BorderStyle; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { base.BorderStyle = value; }
        }

        /// <summary>
        ///    <para>
        ///       Required to implement the IButtonControl interface, but is not used.
        ///    </para>
        /// </summary>
        public DialogResult DialogResult
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_DialogResult;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_DialogResult = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NotifyDefault(bool value)
        {
            this.isDefault = value;
        }

        /// <summary>
        /// Performs a click action in the control
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PerformClick()
        {
            // Calls base.OnClick directly, which skips the override. Click is raised, but the
            // button is not checked, siblings are not cleared and RightClick never fires. Space
            // and Enter both click through this path.
            base.OnClick(EventArgs.Empty);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnClick(EventArgs e)
        {
            // bOtherButton is set when a non-left button goes down and is cleared at the start of
            // OnMouseUp. While it is set, the click raises RightClick in place of Click and does
            // not select the tab.
            if (!this.bOtherButton)
            {
                // An already checked button still raises Click but skips the group update.
                if (!this.m_Checked)
                {
                    UpdateState();
                }
                base.OnClick(e);
            }
            else
            {
                if (RightClick != null)
                {
                    RightClick(this, e);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // A checked button always shows the down look while the mouse moves over it.
            if (!this.m_Checked)
            {
                this.hover = true;

                if (this.down)
                {
                    base.ForeColor = this.m_DownForeColor;
                    if (this.m_DownFont != null)
                    {
                        Font = this.m_DownFont;
                    }
                    if (this.m_DownImage != null)
                    {
                        if (Image != this.m_DownImage)
                        {
                            Image = this.m_DownImage;
                        }
                    }
                    if (this.m_DownIcon != null)
                    {
                        if (this.m_Icon != this.m_DownIcon)
                        {
                            this.m_Icon = this.m_DownIcon;
                        }
                    }
                }
                else
                {
                    base.ForeColor = this.m_HoverForeColor;
                    if (this.m_HoverFont != null)
                    {
                        Font = this.m_HoverFont;
                    }
                    if (this.m_HoverImage != null)
                    {
                        Image = this.m_HoverImage;
                    }
                    else
                    {
                        // Without a HoverImage the normal image is shown, so a previous down image
                        // does not stay. The icon falls back the same way.
                        Image = this.m_NormalImage;
                    }
                    if (this.m_HoverIcon != null)
                    {
                        this.m_Icon = this.m_HoverIcon;
                    }
                    else
                    {
                        this.m_Icon = this.m_NormalIcon;
                    }
                }
            }
            else
            {
                base.ForeColor = this.m_DownForeColor;
                if (this.m_DownFont != null)
                {
                    Font = this.m_DownFont;
                }
                if (this.m_DownImage != null)
                {
                    if (Image != this.m_DownImage)
                    {
                        Image = this.m_DownImage;
                    }
                }
                if (this.m_DownIcon != null)
                {
                    if (this.m_Icon != this.m_DownIcon)
                    {
                        this.m_Icon = this.m_DownIcon;
                    }
                }
            }
            base.OnMouseMove(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseLeave(EventArgs e)
        {
            if (!this.m_Checked)
            {
                this.hover = false;
                // These assignments are unconditional, including nulls. A null NormalImage clears
                // the picture. A null NormalFont makes the Font setter fall back to the inherited
                // font.
                Font = this.m_NormalFont;
                this.ForeColor = this.m_NormalForeColor;
                Image = this.m_NormalImage;
                this.m_Icon = this.m_NormalIcon;
            }
            else
            {
                // A checked button keeps the down look after the mouse leaves.
                base.ForeColor = this.m_DownForeColor;
                if (this.m_DownFont != null)
                {
                    Font = this.m_DownFont;
                }
                if (this.m_DownImage != null)
                {
                    if (Image != this.m_DownImage)
                    {
                        Image = this.m_DownImage;
                    }
                }
                if (this.m_DownIcon != null)
                {
                    if (this.m_Icon != this.m_DownIcon)
                    {
                        this.m_Icon = this.m_DownIcon;
                    }
                }
            }
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// Marks a press that began with a mouse button other than left. It is read by OnClick.
        /// </summary>
        bool bOtherButton = false;

        public delegate void delRightClick(object sender, EventArgs e);
        /// <summary>
        /// Raised in place of Click for a click that began with a non-left button.
        /// </summary>
        public event delRightClick RightClick;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // e is null when the press comes from the Space key.
            if (e!=null)
            if (e.Button != MouseButtons.Left)
            {
                // Stays set until the next OnMouseUp, so OnClick can still read it for the same
                // click.
                bOtherButton=true;
            }


            // A checked button ignores presses entirely, and its MouseDown event is not raised.
            if (!this.m_Checked)
            {
                if (!bOtherButton)
                {
                    base.ForeColor = this.m_DownForeColor;
                    if (this.m_DownFont != null)
                    {
                        Font = this.m_DownFont;
                    }
                    if (this.m_DownImage != null)
                    {
                        Image = this.m_DownImage;
                    }
                    if (this.m_DownIcon != null)
                    {
                        this.m_Icon = this.m_DownIcon;
                    }
                    Focus();
                    OnMouseUp(null);
                    // Order matters: OnMouseUp(null) clears down, so the press flag must be set
                    // after that call.
                    this.down = true;
                    Refresh();
                }

                // Reached for non-left buttons too. They raise MouseDown but get no pressed look.
                base.OnMouseDown(e);

            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Cleared before the Checked test, so every release resets the right-click marker,
            // even on a checked button.
            bOtherButton = false;
            // A checked button keeps its down look, and its MouseUp event is not raised.
            if (!this.m_Checked)
            {
                this.down = false;
                if (!Enabled)
                {
                    if (this.m_DisabledImage != null)
                    {
                        if (Image != this.m_DisabledImage)
                        {
                            Image = this.m_DisabledImage;
                        }
                    }
                    if (this.m_DisabledIcon != null)
                    {
                        if (this.m_Icon != this.m_DisabledIcon)
                        {
                            this.m_Icon = this.m_DisabledIcon;
                        }
                    }
                    base.ForeColor = this.m_DisabledForeColor;
                    if (this.m_DisabledFont != null)
                    {
                        Font = this.m_DisabledFont;
                    }
                }
                else
                {
                    if (this.hover)
                    {
                        if (this.m_HoverImage != null)
                        {
                            if (Image != this.m_HoverImage)
                            {
                                Image = this.m_HoverImage;
                            }
                        }
                        if (this.m_HoverIcon != null)
                        {
                            if (this.m_Icon != this.m_HoverIcon)
                            {
                                this.m_Icon = this.m_HoverIcon;
                            }
                        }
                        base.ForeColor = this.m_HoverForeColor;
                        if (this.m_HoverFont != null)
                        {
                            Font = this.m_HoverFont;
                        }
                    }
                    else
                    {
                        if (Image != this.m_NormalImage)
                        {
                            Image = this.m_NormalImage;
                        }
                        if (this.m_Icon != this.m_NormalIcon)
                        {
                            this.m_Icon = this.m_NormalIcon;
                        }
                        base.ForeColor = this.m_NormalForeColor;
                        if (this.m_NormalFont != null)
                        {
                            Font = this.m_NormalFont;
                        }
                    }
                }
                Refresh();
                // Internal callers pass null, which reaches MouseUp handlers as a null argument.
                base.OnMouseUp(e);
            }
        }

        private bool hover;
        private bool down;

        private bool isDefault;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool PreProcessMessage(ref Message msg)
        {
            if (msg.Msg == 0x101)
            { //WM_KEYUP
                if (this.holdingSpace)
                {
                    if (msg.WParam == new IntPtr(0x20))
                    { //Space
                        // On Space release the unpressed look is restored before Click is raised.
                        OnMouseUp(null);
                        PerformClick();
                    }
                    else if ((msg.WParam == new IntPtr(0x1b)) || (msg.WParam == new IntPtr(0x9)))
                    { //Escape or TAB
                        // Releasing Escape or Tab while Space is held cancels the press without a
                        // click.
                        this.holdingSpace = false;
                        OnMouseUp(null);
                    }
                }
                // Every key-up is reported as handled, so none reaches base processing or the
                // KeyUp event while this control has focus.
                return true;
            }
            else if (msg.Msg == 0x100)
            { //WM_KEYDOWN
                if (msg.WParam == new IntPtr(0x20))
                { //Space
                    this.holdingSpace = true;
                    // Shows the pressed look. The null argument makes OnMouseDown skip the
                    // mouse-button test, so a Space press is treated like a left press.
                    OnMouseDown(null);
                }
                else if (msg.WParam == new IntPtr(0x0d))
                { //Enter
                    // Enter clicks on key-down without a pressed look. Windows repeats key-down
                    // while a key is held, so holding Enter raises Click repeatedly.
                    PerformClick();
                }
                
                // Every key-down is reported as handled as well, not only Space and Enter.
                return true;
            }
            else
            {
                return base.PreProcessMessage(ref msg);
            }
        }

        private bool holdingSpace;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnLostFocus(EventArgs e)
        {
            if (!this.m_Checked)
            {
                // Cancels a Space press in progress so the next key-up cannot click.
                // OnMouseUp(null) restores the unpressed look. A checked button is left as it is.
                this.holdingSpace = false;
                OnMouseUp(null);

            }
            base.OnLostFocus(e);
        }

        /// <summary>
        ///    <para>
        ///       The name of the group used with this option.
        ///    </para>
        /// </summary>
        private string m_GroupName;
        /// <summary>
        ///    <para>
        ///       The checked property for this option.
        ///    </para>
        /// </summary>
        private bool m_Checked;
        /// <Summary>
        ///       This boolean prevents UpdateState from running again while it unchecks the other buttons.
        /// </Summary>
        private bool m_UpdatingState;

        /// <summary>
        ///    <para>
        ///       The image used with a hover style.
        ///       This image may not be used if a hover image is not set.
        ///    </para>
        /// </summary>
        private Image m_HoverImage;
        /// <summary>
        ///    <para>
        ///       The image used when the control is down.
        ///    </para>
        /// </summary>
        private Image m_DownImage;
        /// <summary>
        ///    <para>
        ///       The normal image used with the control.
        ///    </para>
        /// </summary>
        private Image m_NormalImage;
        /// <summary>
        ///    <para>
        ///       The image used with a disabled style.
        ///       This image may not be used if a disabled image is not set.
        ///    </para>
        /// </summary>
        private Image m_DisabledImage;
        /// <summary>
        ///    <para>
        ///       The color used with a normal style.
        ///    </para>
        /// </summary>
        private Color m_NormalForeColor;
        /// <summary>
        ///    <para>
        ///       The color used with a down style.
        ///    </para>
        /// </summary>
        private Color m_DownForeColor;
        /// <summary>
        ///    <para>
        ///       The color used with a hover style.
        ///    </para>
        /// </summary>
        private Color m_HoverForeColor;
        /// <summary>
        ///    <para>
        ///       The color used with a disabled style.
        ///    </para>
        /// </summary>
        private Color m_DisabledForeColor;
        /// <summary>
        ///    <para>
        ///       The font used with a normal style.
        ///       This font may not be used if a normal font is not set.
        ///    </para>
        /// </summary>
        private System.Drawing.Font m_NormalFont;
        /// <summary>
        ///    <para>
        ///       The font used with a down style.
        ///       This font may not be used if a down font is not set.
        ///    </para>
        /// </summary>
        private System.Drawing.Font m_DownFont;
        /// <summary>
        ///    <para>
        ///       The font used with a hover style.
        ///       This font may not be used if a hover font is not set.
        ///    </para>
        /// </summary>
        private System.Drawing.Font m_HoverFont;
        /// <summary>
        ///    <para>
        ///       The font used with a disabled style.
        ///       This font may not be used if a disabled font is not set.
        ///    </para>
        /// </summary>
        private System.Drawing.Font m_DisabledFont;
        /// <summary>
        ///    <para>
        ///       The height used with a normal style.
        ///    </para>
        /// </summary>
        private int m_NormalHeight;
        /// <summary>
        ///    <para>
        ///       The height used with a down style.
        ///    </para>
        /// </summary>
        private int m_DownHeight;

        /// <summary>
        /// Paints the control, then draws the text and the icon on top of it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPaint(PaintEventArgs pe)
        {

            pe.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            // Captured before base.Font is replaced, so the size and style come from the font
            // applied by the last state change. Assigning base.Font here bypasses the Font
            // override, so NormalFont is not touched.
            System.Drawing.Font currentFont = base.Font;

            // Major version 6 and above uses MainFont, below 6 uses AlternateFont. When that font
            // is set, it replaces the font chosen by the state logic at every paint, so DownFont,
            // HoverFont and DisabledFont do not show in the drawn text. When it is null, the size
            // and style of the current font are kept but the family is fixed. For example, a 10pt
            // bold HoverFont in any family is drawn as 10pt bold Segoe UI.
            if (System.Environment.OSVersion.Version.Major < 6)
            {
                if (this.m_AlternateFont != null)
                    base.Font = this.m_AlternateFont;
                else
                {
                    float fontSize = currentFont.Size;

                    System.Drawing.Font newFont = new System.Drawing.Font("Arial", fontSize, currentFont.Style);
                    base.Font = newFont;
                }
            }
            else
            {
                if (this.m_MainFont != null)
                    base.Font = this.m_MainFont;
                else
                {
                    System.Drawing.Font newFont = new System.Drawing.Font("Segoe UI", currentFont.Size, currentFont.Style);
                    base.Font = newFont;
                }
            }


            // Draws Image first. The text and icon below are painted over it.
            base.OnPaint(pe);
            if (!System.String.IsNullOrEmpty(this.Text) && pe != null && base.Font != null)
            {
                System.Drawing.Brush drawingBrush = new System.Drawing.SolidBrush(base.ForeColor);

                //use pointF reference for placement
                System.Drawing.SizeF textSize = pe.Graphics.MeasureString(this.Text, base.Font);
                // TextTop and TextLeft are absolute coordinates, not offsets from the centre. When
                // centering, Height / 2 is integer division and the measured size is a float. For
                // example, Height 25 and a text height of 15.6 give Y = 12 - 7.8 = 4.2.
                System.Drawing.PointF position = new System.Drawing.PointF();
                // top left corner
                if (this.m_UseTextTop)
                    position.Y = this.m_TextTop;
                else
                    position.Y = this.Height / 2 - textSize.Height / 2;

                if (this.m_UseTextLeft)
                    position.X = this.m_TextLeft;
                else
                    position.X = this.Width / 2 - textSize.Width / 2;

                pe.Graphics.DrawString(this.Text, base.Font, drawingBrush, position);
            }

            // Draw image (Top Left)
            if (pe != null && m_Icon != null)
            {
                // Drawn after the text, so the icon covers any text it overlaps. Centering here is
                // all integer: Height 25 and an icon height of 16 give 12 - 8 = 4. The icon is
                // drawn at its own pixel size and is not scaled to the control.
                System.Drawing.PointF positionImage = new System.Drawing.PointF();

                if (this.m_UseIconTop)
                    positionImage.Y = this.m_IconTop;
                else
                    positionImage.Y = this.Height / 2 - this.m_Icon.Height / 2;

                if (this.m_UseIconLeft)
                    positionImage.X = this.m_IconLeft;
                else
                    positionImage.X = this.Width / 2 - this.m_Icon.Width / 2;

                pe.Graphics.DrawImage(this.m_Icon, new System.Drawing.RectangleF(positionImage.X, positionImage.Y, this.m_Icon.Width, this.m_Icon.Height));
            }
        }

        /// <summary>
        /// This event is raised when the Text property's value changes.
        /// This event must repaint the control.
        /// </summary>		
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnTextChanged(EventArgs e)
        {
            Refresh();
            base.OnTextChanged(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateState()
        {
            // Without a Parent nothing is applied. A click leaves the button unchecked, while the
            // Checked setter has already stored true without the down look.
            if (this.Parent != null)
            {
                try
                {
                    //prevent recalculation of button state
                    this.m_UpdatingState = true;

                    // Only direct siblings in the same Parent are scanned. A button of the same
                    // group in another container keeps its checked state.
                    foreach (object c in this.Parent.Controls)
                    {
                        if (c is cStyleTabButton)
                        {
                            cStyleTabButton otherButton = (cStyleTabButton)c;
                            // Buttons are told apart by Name, not by reference, so any other
                            // button with the same Name, including two empty names, is never
                            // unchecked here. GroupName is compared with ==, which is
                            // case-sensitive. Buttons with a null GroupName therefore form one
                            // group.
                            if (otherButton.Checked && (otherButton.GroupName == this.GroupName) && (otherButton.Name != this.Name))
                                otherButton.Checked = false;
                        }
                    }

                    // Written to the field rather than through Checked, so the setter does not
                    // call UpdateState again. It is set after the siblings are cleared.
                    this.m_Checked = true;
                    base.ForeColor = this.m_DownForeColor;
                    if (this.m_DownFont != null)
                    {
                        Font = this.m_DownFont;
                    }
                    if (this.m_DownImage != null)
                    {
                        Image = this.m_DownImage;
                    }
                    if (this.m_DownIcon != null)
                    {
                        this.m_Icon = this.m_DownIcon;
                    }
                    // A checked button takes DownHeight. UpdateButton puts NormalHeight back when
                    // it is unchecked.
                    Height = this.m_DownHeight;
                    this.m_UpdatingState = false;
                }
                catch
                {
                    // The exception is swallowed. Siblings unchecked before the failure stay
                    // unchecked, so the group can end with no checked button.
                    this.m_UpdatingState = false;
                }
            }

        }

        // Hold our alternate font if it's available (for Windows versions before 6)
        private Font m_AlternateFont;
        // Hold our main font if it's available (for Windows version 6 and later)
        private Font m_MainFont;
        // Setting for y placement of text
        private float m_TextTop;
        // Place the text top if true
        private bool m_UseTextTop;
        // Setting for x placement of text
        private float m_TextLeft;
        // Place the text left if true
        private bool m_UseTextLeft;

        #region - hover, normal and icons to be drawn -
        // Hold the glyph (Icon type)
        private Image m_Icon;
        // Hold the disabled glyph (Icon type)
        private Image m_DisabledIcon;
        // Hold the down glyph (Icon type)
        private Image m_DownIcon;
        // Hold the hover glyph (Icon type)
        private Image m_HoverIcon;
        // Hold the normal glyph (Icon type)
        private Image m_NormalIcon;
        // Position of icon
        private float m_IconLeft;
        // Position of icon
        private float m_IconTop;
        // Use icon top
        private bool m_UseIconTop;
        // Use icon left
        private bool m_UseIconLeft;
        #endregion

    }
}
#pragma warning restore 1591
