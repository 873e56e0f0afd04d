using UnityEngine;

public class EndAnimationController : MonoBehaviour {
    // Use this for initialization
    void Start () {
        
    }
    
    // Update is called once per frame
    void Update () {
        
    }

    /// <summary>
    /// Called from an animation event, so it must stay public and keep its name.
    /// </summary>
    public void SetSoundFinish() {
        Sound.PlaySE("Owari");
    }
}
