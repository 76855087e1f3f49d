using UnityEngine;
using UnityEngine.Serialization;

public class Engine : MonoBehaviour
{
 
    public GameObject player; //Quem pularar de fato no jogo;
    [FormerlySerializedAs("playerGO")] public Player playerGo;//Aqui pegarar o script que tem a força e etc;
    private Rigidbody2D _rb;//pegarar o RB;
    private GameObject _initial;//Aqui pegarar o texto que fala o inicio do jogo;
    private Animator _playerAnimator;//Aqui pegarar a animation;
    private GameObject _pipeEngine;//Objeto que cria coisas;
    private PipeEngine _pipeEngineComp;//Comp de pipe que cria o objetivo;

    public GameObject gameOver;//pegar o objeto de game over;

    private static readonly int IsPlayingGame = Animator.StringToHash("isPlayingGame");

    /// <summary>
    /// OnMouseDown fires only for clicks on this object's collider, and Fire1 must also go down in
    /// that same frame.
    /// </summary>
    private void OnMouseDown()
    {//quando o mouse fizer o click se tiver clicado no Mouse:
        if (Input.GetButtonDown("Fire1")) //se clicar no Fire1 => Space ou Mouse ou touch:
        {
            _initial.SetActive(false); // Desativarar o inicio do jogo e a imagamda principal
            playerGo.isRotation = true; // liga a rotação da pessoa;
            // Physics stays off until the first tap, so the player hangs still on the start
            // screen.
            _rb.simulated = true; //liga a gravidade
            _playerAnimator.SetBool(IsPlayingGame, true); // Começar a rodar a animação do player
            // The flag is set and then the animator is switched off at once, so Player.Update sets
            // the rotation from here on.
            _playerAnimator.enabled = false;
            // This flag lets PipeEngine start scrolling.
            _pipeEngineComp.isGameStarted = true;

        }
    }
    
    void Start()
    {
        player = GameObject.Find("Player");
        playerGo = player.GetComponent<Player>();
        _playerAnimator = player.GetComponent<Animator>();
        _rb = player.GetComponent<Rigidbody2D>();
        _initial = GameObject.Find("StartT");
        gameOver = GameObject.Find("GameOvert");
        _pipeEngine = GameObject.Find("PipeEngine");
        _pipeEngineComp = _pipeEngine.GetComponent<PipeEngine>();
    }
}
