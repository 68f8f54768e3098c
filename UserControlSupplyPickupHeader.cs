using System;
using System.Windows.Forms;

namespace CYBEREL.WMS.Terminal
{
    /// <summary>
    /// Header tab of a document screen: shows the document's text; "Zpět" raises OnCloseHandler,
    /// "Uzavřít" raises OnCompleteHandler, with which the host closes the document.
    /// </summary>
    public partial class UserControlSupplyPickupHeader : UserControl
    {
        public delegate void CloseHandler(object sender, EventArgs e);
        public event CloseHandler OnCloseHandler;

        public delegate void CompleteHandler(object sender, EventArgs e);
        public event CompleteHandler OnCompleteHandler;

        public UserControlSupplyPickupHeader()
        {
            InitializeComponent();
        }

        /// <summary>
        /// With hideComplete the header only shows the document: FormVykryvaniItems treats its
        /// complete event as "already closed", so the closing is left to its loading tab.
        /// </summary>
        public UserControlSupplyPickupHeader(bool hideComplete)
            : this()
        {
            buttonComplete.Visible = !hideComplete;
        }

        public void LoadData(string text)
        {
            labelInfo.Text = text;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            if (OnCloseHandler != null)
                OnCloseHandler(this, EventArgs.Empty);
        }

        private void buttonComplete_Click(object sender, EventArgs e)
        {
            if (OnCompleteHandler != null)
                OnCompleteHandler(this, EventArgs.Empty);
        }
    }
}
