/*
 * Builds a row of terrain as a string of tile letters, then places one cloned object per letter. A
 * fresh level chains random patterns. Each pattern begins with the last letter written so far, and
 * only its remaining letters are appended. DisplayLevel walks the string with one running cursor,
 * so each tile's place depends on all tiles before it. DisplayLevel must be called after
 * GenerateLevel, which itself needs Start to have filled the pattern table.
 */
using System;
using UnityEngine;

public class TerrainBuilder : MonoBehaviour
{
    static System.Random random = new System.Random();
    /// <summary>
    /// Objects cloned by DisplayLevel, one per tile letter A to R; each letter has its own cursor
    /// offsets there.
    /// </summary>
    public GameObject TerrainA;
    public GameObject TerrainB;
    public GameObject TerrainC;
    public GameObject TerrainD;
    public GameObject TerrainE;
    public GameObject TerrainF;
    public GameObject TerrainG;
    public GameObject TerrainH;
    public GameObject TerrainI;
    public GameObject TerrainJ;
    public GameObject TerrainK;
    public GameObject TerrainL;
    public GameObject TerrainM;
    public GameObject TerrainN;
    public GameObject TerrainO;
    public GameObject TerrainP;
    public GameObject TerrainQ;
    public GameObject TerrainR;

    /// <summary>
    /// Filled by CreatePatterns; every entry must be non-empty because its first letter is read
    /// with Substring(0, 1).
    /// </summary>
    string[] patterns = new string[22];
    /// <summary>
    /// Tile letters read by DisplayLevel; while this is still empty, DisplayLevel only removes old
    /// terrain.
    /// </summary>
    string levelData = string.Empty;

	// Use this for initialization
	void Start ()
	{
	    CreatePatterns();	
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

    /// <summary>
    /// Generated levels can only hold the letters A to F used here plus the closing G. By first
    /// letter, B and C start 7 patterns each, E 5, A 2, D 1 and F none. "BB" is listed twice, which
    /// doubles its chance of being drawn after a B.
    /// </summary>
    private void CreatePatterns()
    {
        patterns [0] = "BFFFDBEBABCDC";
		patterns [1] = "BB";
		patterns [2] = "AAFA";
		patterns [3] = "BB";
		patterns [4] = "BCC";
		patterns [5] = "CC";
		patterns [6] = "CB";
		patterns [7] = "CCA";
		patterns [8] = "CCBDB";
		patterns [9] = "BCEE";
		patterns [10] = "EC";
		patterns [11] = "EA";
		patterns [12] = "EF";
		patterns [13] = "AF";
		patterns [14] = "BFFFDB";
		patterns [15] = "EBACDCAE";
		patterns [16] = "ECBA";
		patterns [17] = "BFFFFC";
		patterns [18] = "CFFD";
		patterns [19] = "CFEFD";
		patterns [20] = "DFEFC";
		patterns [21] = "CAAEAFB";
    }

    private void DestroyExistingGeneratedTerrain()
    {
        // Destroy our generated terrain so that it can be regenerated
        GameObject[] generatedTerrain = GameObject.FindGameObjectsWithTag("GeneratedTerrain");
        foreach (GameObject terrain in generatedTerrain)
        {
            // Destroy the terrain asset
            Destroy(terrain);
        }
    }

	public void GenerateLevel (string savedLevel)
	{
	    // A null or empty save starts a fresh level; any other string is used verbatim and may
	    // hold letters H to R, which generation never produces.
	    if (string.IsNullOrEmpty(savedLevel))
	    {
            // Generate a Level based on pattern recognition
            // The amount of terrain blocks is based the Level of the player
		    var numberOfPatterns = Mathf.Min(PlayerControl.LevelNumber + 1, 100);
            // Level 0 chains one pattern after the starting one, level 5 chains six, and the count
            // stops growing at 100.
            GeneratePatterns(numberOfPatterns);
        }
        else
        {
            this.levelData = savedLevel;
        }
	}

    /// <summary>
    /// Starts from patterns[0], which ends in C, then appends patternCount further patterns and a
    /// closing G. Example with patternCount 1: seven patterns start with C, and a draw of 2 picks
    /// "CB" in array order. Its tail "B" is added and levelData becomes "BFFFDBEBABCDCBG".
    /// </summary>
    void GeneratePatterns(int patternCount)
    {
        // First level has everything
        levelData = patterns[0];

        string nextTerrainChoice = patterns[0];
        for (int index = 0; index < patternCount; index++)
        {
            nextTerrainChoice = SelectTerrainFromOptions(nextTerrainChoice);
            // Drops the pattern's first letter; for a matching pattern that letter is already the
            // last one in levelData.
            levelData += nextTerrainChoice.Substring(1);
        }
        levelData += "G";
    }

    /// <summary>
    /// Counts the patterns that can follow, picks one of them at random, and returns patterns[0]
    /// when none is picked. No pattern starts with F, so after "EF" or "AF" the count is 0. In that
    /// case the draw matches no candidate and patterns[0] is used.
    /// </summary>
    string SelectTerrainFromOptions(string currentTerrain)
    {
        var nextTerrainCounter = 0;
        foreach (string pattern in patterns) {
            if (pattern.Substring (0, 1) == currentTerrain.Substring (currentTerrain.Length - 1)) {
                nextTerrainCounter++;
            }
        }

        // Next excludes its upper bound, so the draw runs from 1 to the count and names the n-th
        // match in array order; after an E the count is 5.
        var endTerrainCounter = random.Next(1, nextTerrainCounter + 1);
        nextTerrainCounter = 0;
        foreach (string pattern in patterns) 
        {
            if (pattern.Substring(0, 1) == currentTerrain.Substring(currentTerrain.Length - 1)) 
            {
                nextTerrainCounter++;
                if (endTerrainCounter == nextTerrainCounter)
                {
                    return pattern;
                }
            }
        }
        return patterns[0];
    }

    /// <summary>
    /// Every offset is multiplied by scale; a letter with no branch places nothing and leaves the
    /// cursor where it is.
    /// </summary>
    public void DisplayLevel()
    {
        DestroyExistingGeneratedTerrain();

        var terrainTile = string.Empty;
        var cursorPosition = new Vector3(85f, -17f, 0f);
        float scale = 2.0f;

        for (int index = 0; index < levelData.Length; index++)
        {
            terrainTile = levelData.Substring(index, 1);
            // With scale 2, A moves the cursor x +13.6 and y +2.36, places its object, then moves
            // x +32.4 and y +0.84, a net step of 46 across and 3.2 up.
            if (terrainTile == "A")
            {
                cursorPosition.x += 6.8f * scale;
                cursorPosition.y += 1.18f * scale;
                Instantiate(TerrainA, cursorPosition, Quaternion.identity);
                cursorPosition.x += 16.2f * scale;
                cursorPosition.y += 0.42f * scale;
            }
            
            // B, C and D are placed at the cursor and each advance x by 20 with no change in
            // height.
            if (terrainTile == "B")
            {
                Instantiate (TerrainB, cursorPosition, Quaternion.identity);
                cursorPosition.x += 10f * scale;
            }

            if (terrainTile == "C")
            {
                Instantiate (TerrainC, cursorPosition, Quaternion.identity);
                cursorPosition.x += 10f * scale;
            }

            if (terrainTile == "D")
            {
                Instantiate (TerrainD, cursorPosition, Quaternion.identity);
                cursorPosition.x += 10f * scale;
            }

            // The object sits 4.64 below the raised cursor, which is 0.08 below the starting
            // height; the cursor ends 46 across and 9.64 lower.
            if (terrainTile == "E")
            {
                cursorPosition.x += 6.8f * scale;
                cursorPosition.y += 2.28f * scale;

                var blockPosition = new Vector3 (cursorPosition.x, cursorPosition.y - 2.32f * scale, cursorPosition.z);
                Instantiate (TerrainE, blockPosition, Quaternion.identity);
                cursorPosition.x += 16.2f * scale;
                cursorPosition.y -= 7.1f * scale;
            }

            // Same 46 step across as A and E; the object sits 1.24 above the starting height and
            // the cursor ends 3.32 lower.
            if (terrainTile == "F")
            {
                cursorPosition.x += 6.8f * scale;
                cursorPosition.y += 4.10f * scale;

                var blockPosition = new Vector3 (cursorPosition.x, cursorPosition.y - 3.48f * scale, cursorPosition.z);
                Instantiate (TerrainF, blockPosition, Quaternion.identity);
                cursorPosition.x += 16.2f * scale;
                cursorPosition.y -= 5.76f * scale;
            }

            // The cursor rises and falls by the same 4.56, so only x advances, by 20, and the
            // object sits 0.08 below the cursor height.
            if (terrainTile == "G")
            {
                cursorPosition.y += 2.28f * scale;

                var blockPosition = new Vector3 (cursorPosition.x, cursorPosition.y - 2.32f * scale, cursorPosition.z);
                Instantiate (TerrainG, blockPosition, Quaternion.identity);
                cursorPosition.x += 10f * scale;
                cursorPosition.y -= 2.28f * scale;
            }

            // H to R each advance x by only 2.2; of these H, P and Q lower the cursor, O and R
            // raise it, and the rest keep its height.
            if (terrainTile == "H")
            {
                var blockPosition = new Vector3 (cursorPosition.x, cursorPosition.y - 1.16f * scale, cursorPosition.z);
                Instantiate (TerrainH, blockPosition, Quaternion.identity);
                cursorPosition.x += 1.10f * scale;
                cursorPosition.y -= 1.16f * scale;
            }

            if (terrainTile == "I")
            {
                var blockPosition = new Vector3 (cursorPosition.x, cursorPosition.y - 1.28f * scale, cursorPosition.z);
                Instantiate (TerrainI, blockPosition, Quaternion.identity);
                cursorPosition.x += 1.10f * scale;
            }
            
            if (terrainTile == "J")
            {
                var blockPosition = new Vector3 (cursorPosition.x, cursorPosition.y - 2.28f * scale, cursorPosition.z);
                Instantiate (TerrainJ, blockPosition, Quaternion.identity);
                cursorPosition.x += 1.10f * scale;
            }
            
            if (terrainTile == "K")
            {
                var blockPosition = new Vector3 (cursorPosition.x, cursorPosition.y - 1.16f * scale, cursorPosition.z);
                Instantiate (TerrainK, blockPosition, Quaternion.identity);
                cursorPosition.x += 1.10f * scale;
            }
            
            if (terrainTile == "L")
            {
                var blockPosition = new Vector3 (cursorPosition.x, cursorPosition.y - 1.16f * scale, cursorPosition.z);
                Instantiate (TerrainL, blockPosition, Quaternion.identity);
                cursorPosition.x += 1.10f * scale;
            }
            
            if (terrainTile == "M")
            {
                var blockPosition = new Vector3 (cursorPosition.x, cursorPosition.y - 1.16f * scale, cursorPosition.z);
                Instantiate (TerrainM, blockPosition, Quaternion.identity);
                cursorPosition.x += 1.10f * scale;
            }
            
            if (terrainTile == "N")
            {
                var blockPosition = new Vector3 (cursorPosition.x, cursorPosition.y - 1.16f * scale, cursorPosition.z);
                Instantiate (TerrainN, blockPosition, Quaternion.identity);
                cursorPosition.x += 1.10f * scale;
            }
            
            if (terrainTile == "O")
            {
                var blockPosition = new Vector3 (cursorPosition.x, cursorPosition.y - 1.16f * scale, cursorPosition.z);
                Instantiate (TerrainO, blockPosition, Quaternion.identity);
                cursorPosition.x += 1.10f * scale;
                cursorPosition.y += 1.16f * scale;
            }
            
            if (terrainTile == "P")
            {
                var blockPosition = new Vector3 (cursorPosition.x, cursorPosition.y - 2.36f * scale, cursorPosition.z);
                Instantiate (TerrainP, blockPosition, Quaternion.identity);
                cursorPosition.x += 1.10f * scale;
                cursorPosition.y -= 1.16f * scale;
            }
            
            if (terrainTile == "Q")
            {
                var blockPosition = new Vector3 (cursorPosition.x, cursorPosition.y - 1.16f * scale, cursorPosition.z);
                Instantiate (TerrainQ, blockPosition, Quaternion.identity);
                cursorPosition.x += 1.10f * scale;
                cursorPosition.y -= 2.523916f * scale;
            }
            
            if (terrainTile == "R")
            {
                var blockPosition = new Vector3 (cursorPosition.x, cursorPosition.y + 1.360057f * scale, cursorPosition.z);
                Instantiate (TerrainR, blockPosition, Quaternion.identity);
                cursorPosition.x += 1.10f * scale;
                cursorPosition.y += 2.523916f * scale;
            }
        }
    }
}
