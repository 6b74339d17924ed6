/*
 * Holds game-wide flags and counters in one lazily created instance that every caller shares
 * through Instance.
 */
using UnityEngine;

public class GameManager {
    public bool check = false;
    public bool b_isRateCall = false;
    public int cream=0, superhero=0;
    public int spr;
    static GameManager instance;
    /// <summary>
    /// The private constructor leaves Instance as the only way to obtain the object.
    /// </summary>
    private GameManager() { }

    public static GameManager Instance
    {
        get {
            // The instance is created on first access and then kept in the static field, so its
            // values outlive scene changes.
            if(instance == null)
            {
                instance = new GameManager();
            }
            return instance;
        }
    }
}
