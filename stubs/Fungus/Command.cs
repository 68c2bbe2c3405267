// Stand-in for the Fungus library's Command and the commands the game's own commands use
// (While, End, MenuDialog) with its CommandInfo attribute: a small working replacement.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Fungus
{
    public class Command : MonoBehaviour
    {
        public Block ParentBlock { get; set; }
        public int CommandIndex { get; set; }
        public int IndentLevel { get; set; }

        public virtual void OnEnter() { Continue(); }
        public void Continue() { Continue(CommandIndex + 1); }
        public void Continue(int nextCommandIndex) { ParentBlock.JumpTo(nextCommandIndex); }
        public virtual string GetSummary() { return ""; }
        public virtual Color GetButtonColor() { return Color.white; }
    }

    /// <summary>Opens a loop up to its End; here it goes on to the next command.</summary>
    public class While : Command { }

    /// <summary>Closes a While; here it goes on to the next command.</summary>
    public class End : Command { }

    public class MenuDialog : MonoBehaviour
    {
        public List<string> options = new List<string>();
        public void Clear() { options.Clear(); }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CommandInfoAttribute : Attribute
    {
        public CommandInfoAttribute(string category, string commandName, string helpText) { }
    }
}
