// Stand-in for UnityEngine: KeyCode (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        A,
        B,
        Backspace,
        C,
        D,
        E,
        Escape,
        F,
        G,
        H,
        I,
        J,
        K,
        L,
        M,
        N,
        O,
        P,
        Q,
        R,
        Return,
        S,
        T,
        U,
        V,
        W,
        X,
        Y,
        Z,
    }
}
