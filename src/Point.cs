/*
 * Each trigger entry adds one point to the player's score and shows the new total; Start must find
 * Player first.
 */
using UnityEngine;
using UnityEngine.UI;

public class Point : MonoBehaviour
{
    public Text txtNumber;
    private Player _player;
    // Start is called before the first frame update
    void Start()
    {
        _player = GameObject.Find("Player").GetComponent<Player>();
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        _player.pointScore++;
        txtNumber.text = _player.pointScore.ToString();
    }
}
