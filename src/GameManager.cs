using UnityEngine;
 
public class GameManager
{
  /// <summary>
  /// Lazily created on first Instance access; the check-then-assign has no locking, so this assumes
  /// access only from Unity's main thread.
  /// </summary>
  static GameManager instance;
  public string name = "MainMenu";

  public int foot_count = 0;
  public int hand_count = 0;

  /// <summary>
  /// Seven slots per array: slot 0, then one for each of the six hands or feet (counts 1 to 6).
  /// </summary>
  public int[] foot_sticker = new int[] { 0, 0, 0, 0, 0, 0, 0 };
  public int[] foot_polish = new int[] { 0, 0, 0, 0, 0, 0, 0 };
  public int[] foot_paint = new int[] { 0, 0, 0, 0, 0, 0, 0 };

  public int[] hand_sticker = new int[] { 0, 0, 0, 0, 0, 0, 0 };
  public int[] hand_polish = new int[] { 0, 0, 0, 0, 0, 0, 0 };
  public int[] hand_paint = new int[] { 0, 0, 0, 0, 0, 0, 0 };

  public bool check = false;
  public bool b_isRateCall = false;

  GameManager()
  {       
  }

  public static GameManager Instance
  {
    get 
        {
        if (instance == null)
        {
            instance = new GameManager();
        }
        return instance;
        }
  }
     
}
