/*
 * Keeps written text in a static in-memory map keyed by path for the rest of the run; reads return
 * that text first and otherwise load a Resources text asset, while Exists checks only the map.
 */
using System.Collections.Generic;
using UnityEngine;

public class AVFile
{
    private static Dictionary<string, string> m_FakeFileIO = new Dictionary<string, string>();

    public static void WriteAllText(string path, string contents)
    {
        if (m_FakeFileIO.ContainsKey(path))
        {
            m_FakeFileIO[path] = contents;
        }
        else
        {
            m_FakeFileIO.Add(path, contents);
        }
    }

    public static string ReadAllText(string path)
    {
        if (m_FakeFileIO.ContainsKey(path))
        {
            return m_FakeFileIO[path];
        }
        var textAsset = Resources.Load(path) as TextAsset;
        Debug.Log(textAsset.text);
        return textAsset.text;
    }

    public static bool Exists(string path)
    {
        return m_FakeFileIO.ContainsKey(path);
    }
}
