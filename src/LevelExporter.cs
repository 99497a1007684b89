/*
 * On start, splits the tiles into chunks of 50 and writes each chunk as one {"Tiles":[...]} JSON
 * object through AVFile, logging it too.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Text;

public class LevelExporter : MonoBehaviour
{
    public List<TilePrefab> tiles;
    public const int MAX_PER_FILE = 50;
	void Start ()
    {
        // Chunk 0 is written as LevelData.json and chunk k as LevelData plus k / 50, so tiles 50
        // to 99 go to LevelData1.json; each chunk's first tile is moved to the origin first.
        for (int k = 0; k < tiles.Count; k += MAX_PER_FILE)
        {
            tiles[k].transform.position = Vector3.zero;
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("{");

            stringBuilder.Append("\"Tiles\":[");
            for (int i = k; i < tiles.Count && i < k + MAX_PER_FILE; i++)
            {
                tiles[i].gameObject.SetActive(true);
                if (i != k)
                {
                    stringBuilder.Append(",");
                }
                stringBuilder.Append(tiles[i].GetJson());
            }
            stringBuilder.Append("]");
            stringBuilder.Append("}");
            Debug.Log(stringBuilder.ToString());

            AVFile.WriteAllText("Assets/Resources/JSON/LevelData" + (k == 0 ? "" : (k / MAX_PER_FILE).ToString()) + ".json", stringBuilder.ToString());
        }
	}
}
