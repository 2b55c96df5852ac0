/*
 * Lets a person drive a Player from the keyboard. The LEFT side uses W, A, S and D, and the RIGHT
 * side uses the arrow keys. Every frame all four key flags are overwritten from the current key
 * state, and Player.Update turns them into movement.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
[UnityEngine.RequireComponent(typeof(Player))]
public class PlayerInputKeyBoard : MonoBehaviour
{
    private Player player;
    public virtual void Start()
    {
        // RequireComponent keeps a Player on the same object, so this lookup finds one; Update
        // depends on it being set here first.
        player = (Player)this.GetComponent(typeof(Player));
    }
    public virtual void Update()
    {
        switch (player.side)
        {
            case PlayerSide.LEFT:
            {
                player.keyL = UnityEngine.Input.GetKey(UnityEngine.KeyCode.A);
                player.keyR = UnityEngine.Input.GetKey(UnityEngine.KeyCode.D);
                player.keyU = UnityEngine.Input.GetKey(UnityEngine.KeyCode.W);
                player.keyD = UnityEngine.Input.GetKey(UnityEngine.KeyCode.S);
                break;
            }
            case PlayerSide.RIGHT:
            {
                player.keyL = UnityEngine.Input.GetKey("left");
                player.keyR = UnityEngine.Input.GetKey("right");
                player.keyU = UnityEngine.Input.GetKey("up");
                player.keyD = UnityEngine.Input.GetKey("down");
                break;
            }
        }
    }
    public virtual void Main()
    {
    }
}
