using UnityEngine;

public class DataInitialReceiver : MonoBehaviour
{
  public string PlayerName;
  public string ipadress;
  // Start is called before the first frame update
  void Start()
  {
    // Overwrites any inspector value, so the name starts empty on every run.
    PlayerName = "";
    ipadress = "192.168.1.52";
  }

  // Update is called once per frame
  void Update()
  {

  }
  public void setPlayerName(string nam)
  {
    PlayerName = nam;
  }

}
