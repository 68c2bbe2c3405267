/*
 * Fungus command that calls Clear on its MenuDialog and then continues to the next command at
 * once. Its editor summary shows the dialog's name, or an error text when none is assigned.
 */
using UnityEngine;

namespace Fungus
{
    /// <summary>
    /// Clears all the options from a Menu Dialog.
    /// </summary>
    [CommandInfo("Narrative", 
                 "Clear Menu",
                 "Clears the options from a menu dialogue")]
    public class ClearMenu : Command
    {
        [Tooltip("Menu Dialog to clear the options on")]
        [SerializeField] protected MenuDialog menuDialog;

        #region Public Members

        public override void OnEnter()
        {
            // menuDialog must be assigned before the block runs; GetSummary flags the unassigned
            // case in the editor.
            menuDialog.Clear();

            Continue();
        }

        public override string GetSummary()
        {
            if (menuDialog == null)
            {
                return "Error: No menu dialog object selected";
            }
            
            return menuDialog.name;
        }

        public override Color GetButtonColor()
        {
            return new Color32(184, 210, 235, 255);
        }

        #endregion
    }
}
