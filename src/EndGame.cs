/*
 * Ends a round when something enters this trigger: it freezes the player's physics and tilt, stops
 * and hides the pipe spawner, hides the player and live score, shows the restart panel and records
 * the best score. Start must run first, since it finds these objects by name.
 */
using UnityEngine;
using UnityEngine.UI;

public class EndGame : MonoBehaviour
{
    private GameObject _player;
    public GameObject reStart;
    private Player _playerGo;
    private Rigidbody2D _rb;
    private GameObject _pipeEngine;
    private PipeEngine _pipeEngineComp;
    private GameObject _scoreG;
    public Text txtBestScore;
    public Text txtScore;
    
    private void OnTriggerEnter2D(Collider2D other)
    {
        _playerGo.isRotation = false;
        _rb.simulated = false;
        _pipeEngineComp.isGameEnded = true;
        _pipeEngine.SetActive(false);
        _player.SetActive(false);
        _scoreG.SetActive(false);
        reStart.SetActive(true);
        // Keeps the larger of the saved record and bestScore; e.g. saved 5 with bestScore 3 leaves
        // 5, saved 3 with bestScore 7 saves 7.
        if (PlayerPrefs.GetInt("score") <= _playerGo.bestScore)
        {
            PlayerPrefs.SetInt("score", _playerGo.bestScore);
        }
        txtScore.text = _playerGo.pointScore.ToString();
        txtBestScore.text = PlayerPrefs.GetInt("score").ToString();
        reStart.transform.Translate(Vector3.down * 8);
    }

    // Start is called before the first frame update
    void Start()
    {
        _player = GameObject.Find("Player");
        _playerGo = _player.GetComponent<Player>();
        _rb = _player.GetComponent<Rigidbody2D>();
        // This replaces any panel set in the Inspector.
        reStart = GameObject.Find("GameOvert");
        _pipeEngine = GameObject.Find("PipeEngine");
        _pipeEngineComp = _pipeEngine.GetComponent<PipeEngine>();
        _scoreG = GameObject.Find("number");
    }
}
