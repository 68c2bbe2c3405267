/*
 * Fungus command that does nothing at run time except continue at once. It only stores a commenter
 * name and note text, which GetSummary joins for display in the editor's command list.
 */
using UnityEngine;

namespace Fungus
{
    /// <summary>
    /// A comment which is useful for recording the design process.
    /// </summary>
    [CommandInfo("", 
                 "Comment", 
                 "Use comments to record design notes and reminders about your game.")]
    [AddComponentMenu("")]
    public class Comment : Command 
    {
        [Tooltip("Name of Commenter")]
        [SerializeField]
        protected string commenterName = "";

        [TextArea(2, 4)]
        [Tooltip("Text to display for this comment")]
        [SerializeField]
        protected string commentText = "";

        #region Public members

        public override void OnEnter()
        {
            Continue();
        }
                
        public override string GetSummary()
        {
            // An empty name gives just the text. For example, the name "Designer" and the text
            // "fix door" give "Designer: fix door".
            if (commenterName != "")
            {
                return commenterName + ": " + commentText;
            }
            else
            {
                return commentText;
            }
        }

        public override Color GetButtonColor()
        {
            // Light grey: 0xDC/255 is about 0.86 on each channel.
            return new Color(0xDC/255f, 0xDC/255f, 0xDC/255f);
        }

        #endregion
    }
}
