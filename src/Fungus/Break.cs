/*
 * Fungus flow command that jumps out of the nearest While loop above it in its block. It scans
 * backwards for a While, then forwards for the End at that While's indent level, and resumes right
 * after that End.
 */
using UnityEngine;

namespace Fungus
{
    /// <summary>
    /// Force a loop to terminate immediately.
    /// </summary>
    [CommandInfo("Flow", 
                 "Break", 
                 "Force a loop to terminate immediately.")]
    [AddComponentMenu("")]
    public class Break : Command 
    {
        public override void OnEnter()
        {
            int whileLoopIndex = -1;
            int whileIndentLevel = -1;

            // The first While found going back from the previous command is taken as the loop,
            // whatever its indent.
            for (int i = CommandIndex - 1; i >= 0; --i)
            {
                While whileCommand = ParentBlock.CommandList[i] as While;
                if (whileCommand != null)
                {
                    whileLoopIndex = i;
                    whileIndentLevel = whileCommand.IndentLevel;
                    break;
                }
            }

            if (whileLoopIndex == -1)
            {
                Continue();
                return;
            }

            for (int i = whileLoopIndex + 1; i < ParentBlock.CommandList.Count; ++i)
            {
                End endCommand = ParentBlock.CommandList[i] as End;
                if (endCommand != null && endCommand.IndentLevel == whileIndentLevel)
                {
                    // It jumps only when this command sits between the While and its End.
                    // Otherwise, as when no While or no matching End exists, execution simply
                    // moves to the next command.
                    if (CommandIndex > whileLoopIndex && CommandIndex < endCommand.CommandIndex)
                    {
                        Continue (endCommand.CommandIndex + 1);
                        return;
                    }
                    break;
                }
            }

            Continue();
        }
                
        public override Color GetButtonColor()
        {
             return new Color32(253, 253, 150, 255);
        }
    }
}
