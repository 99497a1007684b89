// Stand-in for SimpleJSON: SimpleJSON.JSONNode (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace SimpleJSON
{
    public class JSONNode : IEnumerable
    {
        public IEnumerator GetEnumerator() { throw new System.NotImplementedException(); }
        public virtual int Count { get; set; }
        public virtual SimpleJSON.JSONNode this[int aIndex] { get { throw new System.NotImplementedException(); } set { throw new System.NotImplementedException(); } }
        public virtual SimpleJSON.JSONNode this[string aKey] { get { throw new System.NotImplementedException(); } set { throw new System.NotImplementedException(); } }
        public static SimpleJSON.JSONNode Parse(string aJSON) { throw new System.NotImplementedException(); }
        public static implicit operator string(SimpleJSON.JSONNode d) { throw new System.NotImplementedException(); }
    }
}
