// Stand-in for UnityEngine: MonoBehaviour (scripts: messages found by name, coroutines).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, isOn; // isOn: OnEnable sent and no OnDisable since
        internal Action[] loop; // FixedUpdate, Update, LateUpdate, OnGUI
        internal readonly List<Coroutine> routines = new List<Coroutine>();
        public MonoBehaviour() { }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("StartCoroutine: '" + name + "' is inactive; the coroutine does not start.");
                return null;
            }
            var c = new Coroutine { owner = this };
            c.stack.Add(routine);
            routines.Add(c);
            Engine.Start(c);
            return c;
        }

        public void StopAllCoroutines()
        {
            foreach (var c in routines.ToArray()) c.Stop();
        }
    }
}
