using System;
using System.Windows.Forms;

namespace CfgAssistentContract
{
    /// <summary>
    /// The configuration assistant's contract with its plug-ins, which export it through MEF.
    /// </summary>
    public interface ICfgAssistantExtension
    {
        string Title { get; }
        Version Version { get; }
        string Description { get; }
        string AuthorName { get; }

        /// <summary>
        /// Hands the plug-in a value from the assistant, such as the connection string.
        /// </summary>
        void Applay(object value);

        Form GetUI();
    }
}
