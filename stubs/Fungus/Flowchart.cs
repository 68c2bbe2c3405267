// Stand-in for the Fungus library's Flowchart and Block: a small working replacement that keeps
// variables and runs, on a broadcast message, the blocks that listen for it. There is no
// dialogue window: a message is shown on standard output with each flowchart's variables.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Fungus
{
    public class Flowchart : MonoBehaviour
    {
        private readonly Dictionary<string, object> variables = new Dictionary<string, object>();

        public void SetBooleanVariable(string key, bool value) { variables[key] = value; }
        public void SetIntegerVariable(string key, int value) { variables[key] = value; }
        public void SetFloatVariable(string key, float value) { variables[key] = value; }
        public void SetStringVariable(string key, string value) { variables[key] = value; }
        public bool GetBooleanVariable(string key) { return Get<bool>(key); }
        public int GetIntegerVariable(string key) { return Get<int>(key); }
        public float GetFloatVariable(string key) { return Get<float>(key); }
        public string GetStringVariable(string key) { return Get<string>(key); }

        private T Get<T>(string key) { return variables.TryGetValue(key, out object value) ? (T)value : default(T); }

        /// <summary>Runs, on every active flowchart, the blocks that listen for this message.</summary>
        public static void BroadcastFungusMessage(string messageName)
        {
            Flowchart[] flowcharts = FindObjectsOfType<Flowchart>();
            Console.WriteLine("Message " + messageName + string.Concat(flowcharts.Where(f => f.variables.Count > 0)
                .Select(f => " [" + f.name + ": " + string.Join(", ", f.variables.Select(v => v.Key + "=" + v.Value)) + "]")));
            foreach (Flowchart flowchart in flowcharts)
            {
                foreach (Block block in flowchart.gameObject.GetComponents<Block>().Where(b => b.message == messageName)) block.Execute();
            }
        }
    }

    /// <summary>A list of commands, run from the first when its message is broadcast.</summary>
    public class Block : MonoBehaviour
    {
        public string message;
        public List<Command> CommandList = new List<Command>();

        public void Execute()
        {
            for (int i = 0; i < CommandList.Count; i++)
            {
                CommandList[i].ParentBlock = this;
                CommandList[i].CommandIndex = i;
            }
            JumpTo(0);
        }

        internal void JumpTo(int index)
        {
            if (index < CommandList.Count) CommandList[index].OnEnter();
        }
    }
}
