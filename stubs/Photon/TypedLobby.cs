// Stand-in for Photon: TypedLobby (the in-process server has the one default lobby).
public class TypedLobby
{
    public static readonly TypedLobby Default = new TypedLobby();
}
