/*
 * Loads tile definitions from a JSON resource, picks tiles whose road counts match their
 * neighbours, and pools both Tile objects and the ground, building and prop pieces placed on them.
 * Start must run first: it sets Instance, fills tileInfo and builds the prefab and recycle
 * dictionaries. GetTile hands those dictionaries to Tile.SetUp, so tiles draw pieces from the
 * shared recycle lists. Recycling files each piece back under its name and returns the tile to
 * spentTiles, either spread over several frames or all at once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;

public class TileLoader : MonoBehaviour {

	public GameObject tilePrefab;
	public GroundPiece[] groundPrefabs;
	public BuildingPiece[] buildingPrefabs;
	public PropPiece[] propPrefabs;

	/// <summary>
	/// Both dictionaries use the same piece-name keys; recycled pieces are filed under their
	/// GameObject name, so that name must match a key.
	/// </summary>
	private Dictionary<string, GameObject> prefabDictionary;
	private Dictionary<string, List<GameObject>> recycleDictionary;

	/// <summary>
	/// Inactive Tile objects ready for reuse, taken from the front by GetTile.
	/// </summary>
	private List<Tile> spentTiles = new List<Tile>();

	public List<TileData> tileInfo = new List<TileData>();

	private static TileLoader m_Instance;
	public static TileLoader Instance
	{
		get { return m_Instance; }
	}

	public bool allowRotation = true;

	/// <summary>
	/// Parking spot 1000 units below the loader, used for pieces that are recycled instantly.
	/// </summary>
	private Vector3 RESET_POSITION = new Vector3(0, -1000, 0);

	// Use this for initialization
	void Start () {

		// Set in Start, so Instance stays null until this component has started.
		m_Instance = this;

		TextAsset jsonfile = Resources.Load("JSON/LevelData") as TextAsset;
		JSONNode jsonNode = JSONNode.Parse(jsonfile.text);

		JSONNode node = jsonNode["Tiles"];
		for (int i = 0; i < node.Count; i++)
		{
			//Original
			TileData td = new TileData(node[i], 0);
			AddTileData(td);

			// Start tiles keep only their original orientation; every other tile is offered at 0,
			// 180, 90 and 270 degrees, with each orientation filtered by AddTileData.
			if (allowRotation && !td.isStartTile)
			{
				//180
				AddTileData(new TileData(node[i], 180));

				//90
				td = new TileData(node[i], 90);
				AddTileData(td);

				//270
				td = new TileData(node[i], 270);
				AddTileData(td);
			}
		}

		prefabDictionary = new Dictionary<string, GameObject>();
		recycleDictionary = new Dictionary<string, List<GameObject>>();

		for (int i = 0; i < groundPrefabs.Length; i++)
		{
			// Dictionary.Add throws if a name repeats anywhere across the three prefab arrays.
			AddToDictionarys(groundPrefabs[i].name, groundPrefabs[i].gameObject);
		}

		for (int i = 0; i < buildingPrefabs.Length; i++)
		{
			AddToDictionarys(buildingPrefabs[i].name, buildingPrefabs[i].gameObject);
		}

		for (int i = 0; i < propPrefabs.Length; i++)
		{
			AddToDictionarys(propPrefabs[i].name, propPrefabs[i].gameObject);
		}

		// Prewarms the pool with three inactive tiles parented under the loader.
		for (int i = 0; i < 3; i++)
		{
			GameObject g = Instantiate(tilePrefab);
			Tile tile = g.GetComponent<Tile>();
			g.SetActive(false);
			spentTiles.Add(tile);
			tile.transform.parent = transform;
		}
	}

	void AddTileData(TileData td)
	{
		// Only orientations with a south road are kept, so one JSON tile can yield fewer than four
		// entries.
		if (td.HasSouthRoad())
			tileInfo.Add(td);
	}

	void AddToDictionarys(string key, GameObject prefab)
	{
		prefabDictionary.Add(key, prefab);
		recycleDictionary.Add(key, new List<GameObject>());
	}
	
	TileData GetValidTile(TileLocation location, List<Tile> tiles, bool inTutorial)
	{		
		// -1 marks a side with no neighbour, and that side then places no constraint on the
		// choice.
		int north = -1;
		int south = -1;
		int east = -1;
		int west = -1;
		
		for (int i = 0; i < tiles.Count; i++)
		{
			Tile t = tiles[i];
			// Each neighbour contributes its road count on the side facing this location; for
			// example, a tile to the north gives its southRoads.
			if (t.location.IsNorthOf(location))
			{
				north = t.GetTileData().southRoads;
			}
			else if (t.location.IsSouthOf(location))
			{
				south = t.GetTileData().northRoads;
			}
			else if (t.location.IsWestOf(location))
			{
				west = t.GetTileData().eastRoads;
			}
			else if (t.location.IsEastOf(location))
			{
				east = t.GetTileData().westRoads;
			}
		}

		//Now we know the required directions, find one
		List<TileData> validTiles = new List<TileData>();
		for (int i = 0; i < tileInfo.Count; i++)
		{
        	
			// For example, a north neighbour with southRoads 2 and no other neighbours accepts
			// every entry whose northRoads is 2. In the tutorial, only start tiles pass.
			if (north == -1 || tileInfo[i].northRoads == north)
			{
				if (south == -1 || tileInfo[i].southRoads == south)
				{
					if (east == -1 || tileInfo[i].eastRoads == east)
					{
						if (west == -1 || tileInfo[i].westRoads == west)
						{
							if (!inTutorial || tileInfo[i].isStartTile)
								validTiles.Add(tileInfo[i]);
						}
					}
				}
			}
		}
		
		//Pick randomly from valid tiles
		if (validTiles.Count > 0)
			return validTiles[UnityEngine.Random.Range(0, validTiles.Count)];

		//Something wrong, we cant generate
		Debug.Log("cant find tile for: n"+north+"s"+south+" e"+east+" w"+west+ " inTutorial "+inTutorial);
		// Returns null when nothing fits, and the neighbour-matching GetTile passes that null on
		// to SetUp.
		return null;
	}

	public Tile GetTile(TileLocation location, Transform newParent, List<Tile> tiles, string name, bool firstRun, TileLocation playerLocation)
	{
		// Takes the first entry whose TileName matches; if none matches, it returns null before
		// any pooled tile is taken.
		for (int i = 0; i < tileInfo.Count; i++)
		{
			if (tileInfo[i].TileName.Equals(name))
			{
				TileData td = tileInfo[i];
				Tile tile;
				// Reuses the front spent tile and reactivates it, or else instantiates a new one,
				// which gets its parent on the next step.
				if (spentTiles.Count > 0)
				{
					tile = spentTiles[0];
					spentTiles.RemoveAt(0);
					tile.gameObject.SetActive(true);
				}
				else
				{
					GameObject g = Instantiate(tilePrefab);
					tile = g.GetComponent<Tile>();
				}

				tile.transform.parent = newParent;

				tile.SetLocation(location);
				tile.SetUp(td, prefabDictionary, recycleDictionary, playerLocation);
				return tile;
			}
		}
		return null;
	}

	public Tile GetTile(TileLocation location, Transform newParent, List<Tile> tiles, bool inTutorial, TileLocation playerLocation)
	{
		TileData td = GetValidTile(location, tiles, inTutorial);

		Tile tile;
		if (spentTiles.Count > 0)
		{
			tile = spentTiles[0];
			spentTiles.RemoveAt(0);
			tile.gameObject.SetActive(true);
		}
		else
		{
			GameObject g = Instantiate(tilePrefab);
			tile = g.GetComponent<Tile>();
		}

		tile.transform.parent = newParent;

		tile.SetLocation(location);
		tile.SetUp(td, prefabDictionary, recycleDictionary, playerLocation);

		return tile;
	}

	public void RecycleTile(Tile t, Dictionary<string, List<GameObject>> inactives)
	{
		// The tile is reset with the caller's inactives first, and its pieces are moved
		// afterwards.
		t.ResetTile(inactives);

		//Start a coroutine to delay the recycling
		StartCoroutine(RecycleTileCoroutine(t));
	}

	IEnumerator RecycleTileCoroutine(Tile t)
	{
		// Waits for the end of the frame, then moves one piece per frame. The tile rejoins
		// spentTiles only after the last piece, so GetTile cannot hand it out half-cleared.
		yield return new WaitForEndOfFrame();

		for (int i = 0; i < t.groundPieces.Count; i++)
		{
			//Between each deletion wait a frame - done to avoid crashes
			GroundPiece gp = t.groundPieces[i];
			recycleDictionary[gp.name].Add(gp.gameObject);
			gp.transform.parent = transform;
			gp.transform.localPosition = Vector3.zero;
			yield return new WaitForEndOfFrame();
		}
		t.groundPieces.Clear();

		for (int i = 0; i < t.buildings.Count; i++)
		{
			//Between each deletion wait a frame - done to avoid crashes
			BuildingPiece building = t.buildings[i];
			building.DisableCollider();
			recycleDictionary[building.name].Add(building.gameObject);
			building.transform.parent = transform;
			// Buildings and props are parked under the loader at a random x from 0 to 999 and a
			// height of 10, with colliders off; ground pieces go to the loader origin.
			building.transform.localPosition = new Vector3(Random.Range(0, 1000), 10, 0);
			yield return new WaitForEndOfFrame();
		}
		t.buildings.Clear();

		for (int i = 0; i < t.props.Count; i++)
		{
			//Between each deletion wait a frame - done to avoid crashes
			PropPiece prop = t.props[i];
			prop.DisableCollider();
			recycleDictionary[prop.name].Add(prop.gameObject);
			prop.transform.parent = transform;
			prop.transform.localPosition = new Vector3(Random.Range(0, 1000), 10, 0);
			yield return new WaitForEndOfFrame();
		}
		t.props.Clear();

		spentTiles.Add(t);
		t.transform.parent = transform;
	}

	public void RemoveCowsFromTile(Tile t)
	{
		// Walks backwards so that RemoveAt does not shift entries not yet visited.
		for (int i = t.props.Count-1; i >= 0; i--)
		{
			PropPiece prop = t.props[i];
			if (prop.IsCow)
			{
				prop.DisableCollider();
				recycleDictionary[prop.name].Add(prop.gameObject);
				prop.transform.parent = transform;
				prop.transform.localPosition = new Vector3(Random.Range(0, 1000), 10, 0);
				t.props.RemoveAt(i);
			}
		}
	}

	public void RecycleTileInstantly(Tile t, Dictionary<string, List<GameObject>> inactives)
	{
		t.ResetTile(inactives);

		// Files pieces the same way as the coroutine but all within this frame, sending every
		// piece to RESET_POSITION.
		for (int i = 0; i < t.groundPieces.Count; i++)
		{
			GroundPiece gp = t.groundPieces[i];
			recycleDictionary[gp.name].Add(gp.gameObject);
			gp.transform.parent = transform;
			gp.transform.localPosition = RESET_POSITION;
		}
		t.groundPieces.Clear();

		for (int i = 0; i < t.buildings.Count; i++)
		{
			BuildingPiece building = t.buildings[i];
			building.DisableCollider();
			recycleDictionary[building.name].Add(building.gameObject);
			building.transform.parent = transform;
			building.transform.localPosition = RESET_POSITION;
		}
		t.buildings.Clear();

		for (int i = 0; i < t.props.Count; i++)
		{
			PropPiece prop = t.props[i];
			recycleDictionary[prop.name].Add(prop.gameObject);
			prop.transform.parent = transform;
			prop.transform.localPosition = RESET_POSITION;
		}
		t.props.Clear();

		spentTiles.Add(t);
		t.transform.parent = transform;
	}

	public int GetNorthRoad(List<Tile> tiles, TileLocation tileLocation)
	{
		for (int i = 0; i < tiles.Count; i++)
		{
			Tile t = tiles[i];
			if (t.location.IsNorthOf(tileLocation))
			{
				return t.GetTileData().southRoads;
			}
		}
		// Returns 0 when no tile lies north of the location.
		return 0;
	}

}
