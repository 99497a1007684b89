// Stand-in for UnityEngine: KeyCode (the keys the scripts read).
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
