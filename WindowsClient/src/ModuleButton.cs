/*
 * Toolbar button that keeps a module's bare name, while its control Name gets a "Module" prefix.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace WindowsClient.Presentation
{
   public class ModuleButton : ToolStripButton
   {
      public string ModuleName;

      public ModuleButton( string name, string text, Image image, EventHandler onClick )
         : base( text, image, onClick )
      {
          this.Name = "Module" + name;
         ModuleName = name;
      }
   }
}
