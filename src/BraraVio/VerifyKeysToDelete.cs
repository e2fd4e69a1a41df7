/*
 * The delete button records "Delete" as the dialog's closing status in SessionStorage, then closes
 * it.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace BraraVio
{
    public partial class VerifyKeysToDelete
    {
        private void btnDeleteKeys_Click(object sender, EventArgs e)
        {
            SessionStorage.ListItemDeletionVerifyFormClosedStatus = "Delete";
            Close();
        }
    }
}
