/*
 * Lists ten job kinds as integer values 0 through 9, from CONNECT to UPLOAD.
 */
using System.Resources;
using System.Windows.Forms;
using System.Drawing.Imaging;

using BlueDorvidorNET;
using BlueDorvidorGUI;



namespace BlueFTP
{
    public enum EJob
    { CONNECT = 0, DISCONNECT, FORWARD_FOLDER, BACKWARD_FOLDER, NAVIGATE_FOLDER,
        CREATE_FOLDER, REFRESH, DELETE_ITEM, DOWNLOAD, UPLOAD };
}
