using System;
using System.Windows.Forms;
using System.Drawing;
using System.Text;

namespace WindowsClient.Presentation.Controls
{
    /// <summary>
    /// Custom ListViewItem that allows to change background color,
    /// different versions for same item
    /// </summary>
    public class CustomListViewItem : ListViewItem
    {
        private ItemStates _state = ItemStates.Normal;

        /// <summary>
        /// Redrawing a row only applies the current state colour when it is called from this code.
        /// </summary>
        internal int redrawWorkaround = 0;
        public DateTime Stamp;
        public DateTime AuxiliarStamp;
        public int VersionNumber;
        public int AuxiliarCounter = 0;
        /// <summary>
        /// Quantidade máxima de caracteres para formatação do tooltip
        /// </summary>
        public int quantCharToolTipFormat = 70;

        public CustomListViewItem(string text)
            : base(text)
        {
            UseItemStyleForSubItems = false;
            ToolTipText = FormateToolTip(text);
        }

        /// <summary>
        /// Método responsável por formatar o texto que deverá ser apresentado no tooltip
        /// </summary>
        /// <param name="text">Texto a ser formatado</param>
        /// <returns>Texto formatado para o tooltip</returns>
        private string FormateToolTip(string text)
        {
            StringBuilder toolTipTextFormat = new StringBuilder(text.Length);

            int startIndex = 0;
            //Se o tamanho do texto é maior do que o permitido, é descoberto o último espaço a partir do quantCharToolTipFormat
            //essa será quantidade de caractéres que serão utilizados na formatação do texto
            int longestPieceToolTip = text.Length > quantCharToolTipFormat ? text.Substring(startIndex, quantCharToolTipFormat).LastIndexOf(' ') > 0 ? text.Substring(startIndex, quantCharToolTipFormat).LastIndexOf(' ') : quantCharToolTipFormat : text.Length;

            // Each pass appends one line and a line break, so the result always ends with a
            // newline; empty text gives an empty string.
            while (startIndex < text.Length)
            {
                toolTipTextFormat.Append(text.Substring(startIndex, longestPieceToolTip) + Environment.NewLine);
                // The added 1 skips the space the line broke at; after a hard break, one character
                // is dropped.
                startIndex = startIndex + longestPieceToolTip + 1;
                // Example with width 70: 150 characters with the last space in the first 70 at
                // index 64 gives a first line of 64 characters, and the next line starts at index
                // 65.
                longestPieceToolTip = (text.Length - startIndex) > quantCharToolTipFormat ? text.Substring(startIndex, quantCharToolTipFormat).LastIndexOf(' ') > 0 ? text.Substring(startIndex, quantCharToolTipFormat).LastIndexOf(' ') : quantCharToolTipFormat : (text.Length - startIndex);
            }

            return toolTipTextFormat.ToString();
        }

        /// <summary>
        /// Rows built from columns get no tooltip, unlike rows built from a single text.
        /// </summary>
        public CustomListViewItem(string[] items)
            : base(items)
        {
            UseItemStyleForSubItems = false;
        }

        /// <summary>
        /// Only a strictly newer version is accepted and stored; equal or older versions return
        /// false and leave the row unchanged.
        /// </summary>
        public bool CheckVersionNumber(MilaRo.MilaRoObjectBase instance)
        {
            if (instance.VersionNumber > VersionNumber)
            {
                VersionNumber = instance.VersionNumber;
                return true;
            }
            return false;
        }

        [Obsolete("Use CustomListViewItem.State instead.")]
        new public Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
                // The copy to sub-items matters because the constructors turn off
                // UseItemStyleForSubItems, so each sub-item keeps its own colour.
                if (SubItems.Count > 0)
                {
                    // Just *must* apply colors to the subitems, too
                    // The ListViewItem will NOT propagate them
                    foreach (ListViewItem.ListViewSubItem sub in SubItems)
                    {
                        sub.BackColor = value;
                    }
                }
            }
        }

        public static Color ColorForState(ItemStates state)
        {
            switch (state)
            {
                // Normal and any state without its own case use the system window colour.
                default:
                    return SystemColors.Window;
                case ItemStates.Added:
                    return Color.FromArgb(192, 255, 192);
                case ItemStates.Removed:
                    return Color.FromArgb(255, 192, 192);
                case ItemStates.Frozen:
                    return Color.FromArgb(192, 192, 255);
                case ItemStates.SearchResult:
                    return Color.FromArgb(255, 243, 206);
                case ItemStates.EndConversation:
                    return Color.LightGray;
            }
        }

        public Color ColorForItemState()
        {
            return CustomListViewItem.ColorForState(State);
        }

        public ItemStates State
        {
            get
            {
                return _state;
            }
            set
            {
                _state = value;
            }
        }
    }
}
