/*
 * Static helpers for level naming, saved scores and the scene hierarchy. A level name is the
 * prefix, set number and level number joined by the delimiter. The score readers use that same
 * string as a PlayerPrefs key, so GetLevelName, GetBestScore and the current-level parsers must
 * agree on its format. The hierarchy helpers recurse over Transform children to set activity,
 * position or Rigidbody2D velocity.
 */
using UnityEngine;

public class DORVILIAUtils : MonoBehaviour {

    /// <summary>
    /// With these defaults, names run from SV_1_1 to SV_5_9, so the totals cover 45 levels.
    /// </summary>
    public static int setCount = 5;
    public static int levelsPerSet = 9;
    public static string levelPrefix = "SV";
    public static char delimeter = '_';

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public static void Activate(Transform root)
    {
        root.gameObject.SetActive(true);

        foreach (Transform child in root)
        {
            Activate(child);
        }
    }

    public static void Activate(Transform root, bool activate)
    {
        root.gameObject.SetActive(activate);

        foreach (Transform child in root)
        {
            Activate(child, activate);
        }
    }

    public static void PropagatePosition(Transform root)
    {
        foreach (Transform child in root)
        {
            // Each child takes the root's position before the recursion, so every descendant ends
            // on the top root's position.
            child.position = root.position;
            PropagatePosition(child);
        }
    }

    public static void PropagateVelocity(Rigidbody2D r)
    {
        foreach(Transform child in r.transform)
        {
            // Copies the velocity to each child, then recurses into it. A child without a
            // Rigidbody2D is skipped, along with its whole subtree.
            if (child.rigidbody2D != null)
            {
                child.rigidbody2D.velocity = r.velocity;
                PropagateVelocity(child.rigidbody2D);
            }
        }
    }

    public static void PropagateStop(Rigidbody2D r)
    {
        foreach (Transform child in r.transform)
        {
            if (child.rigidbody2D != null)
            {
                // As in PropagateVelocity, a child without a Rigidbody2D stops the descent into
                // its subtree. The root's own velocity is left unchanged.
                child.rigidbody2D.velocity = Vector2.zero;
                PropagateStop(child.rigidbody2D);
            }
        }
    }

    public static int GetTotalScore()
    {
        int score = 0;
        for(int i=1; i<=setCount; ++i)
        {
            for(int j=1; j<=levelsPerSet; ++j)
            {
                // A level with no saved score adds 0, because PlayerPrefs.GetInt returns 0 for a
                // missing key.
                score += GetBestScore(i, j);
            }
        }

        return score;
    }

    public static int GetTotalSetScore(int i)
    {
        int score = 0;

        for (int j = 1; j <= levelsPerSet; ++j)
        {
            score += GetBestScore(i, j);
        }

        return score;
    }

    public static int GetBestScore(string lvl)
    {
        return PlayerPrefs.GetInt(lvl);
    }

    public static int GetBestScore(int set, int lvl)
    {
        // Set 2, level 3 reads the key SV_2_3. This key must match GetLevelName.
        return PlayerPrefs.GetInt(levelPrefix + delimeter + set.ToString() + delimeter + lvl.ToString());
    }

    public static string GetLevelName(int set, int lvl)
    {
        return levelPrefix + delimeter + set.ToString() + delimeter + lvl.ToString();
    }

    public static int GetCurrentLevel()
    {
        try
        {
            // A scene named SV_2_3 splits into SV, 2 and 3, so index 2 is the level and index 1 is
            // the set.
            string[] subStrings = Application.loadedLevelName.Split(delimeter);
            return int.Parse(subStrings[2]);
        }
        catch
        {
            // A name with fewer than three parts, or with a non-numeric part, ends up here, and
            // the method returns 0.
            Debug.Log("Umpire: Level Name Incorrect Format!!");
        }
        
        return 0;
    }

    public static int GetCurrentSet()
    {
        try
        {
            string[] subStrings = Application.loadedLevelName.Split(delimeter);
            return int.Parse(subStrings[1]);
        }
        catch
        {
            Debug.Log("Umpire: Level Name Incorrect Format!!");
        }

        return 0;
    }

    public static string RandomChoice(string[] a)
    {
        if (a.Length == 0)
        {
            return string.Empty;
        }

        // The int overload of Random.Range excludes its upper bound, so it picks an index from 0
        // to Length minus 1.
        int choice = Random.Range(0, a.Length);

        return a[choice];
    }

    public static GameObject RandomChoice(GameObject[] a)
    {
        if (a.Length == 0)
        {
            return null;
        }

        int choice = Random.Range(0, a.Length);

        return a[choice];
    }
}
