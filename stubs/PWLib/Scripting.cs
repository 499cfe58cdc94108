// Replaces the maker's PWLib library, which cannot be had: only the members PiggybackControl calls.
using System;
using System.Collections;
using System.Collections.Generic;

namespace PWLib.Scripting
{
    /// <summary>
    /// A script written as an iterator, moved on one step at a time by its owner.
    /// </summary>
    public class YieldScript
    {
        readonly IEnumerator _steps;
        readonly List<Action> _cancelHandlers = new List<Action>();
        bool _cancelled;

        public YieldScript(Func<YieldScript, IEnumerator> script)
        {
            _steps = script(this);
        }

        public void AddCancelHandler(Action handler)
        {
            _cancelHandlers.Add(handler);
        }

        public void Cancel()
        {
            _cancelled = true;
            foreach (var handler in _cancelHandlers)
                handler();
        }

        /// <summary>
        /// Runs the script's next step; a finished, cancelled or failed script sets the reference to null.
        /// </summary>
        public static void Step(ref YieldScript script)
        {
            if (script == null)
                return;

            var current = script;
            script = null;
            if (!current._cancelled && current._steps.MoveNext())
                script = current;
        }
    }
}
