/*
 * Holds one help-menu entry's eHelpMenu value, image and text as plain get/set properties with no
 * logic.
 */
using System;
using System.Drawing;

namespace GalriTo.Base
{
    public class cMenuItem
    {
        private cEnumsAll.eHelpMenu menuType;
        private Image imageToShow;
        private String menuText;
        public cEnumsAll.eHelpMenu oMenuType { get => this.menuType; set => this.menuType = value; }
        public Image ImageToShow { get => this.imageToShow; set => this.imageToShow = value; }
        public String MenuText { get => this.menuText; set => this.menuText = value; }
    }
}
