using UnityEngine;

/// <summary>
/// Scrolls its own object left and keeps one live obstacle at a time. When the previous one leaves
/// the screen, it is destroyed and a new random copy is made.
/// </summary>
public class PipeEngine : MonoBehaviour
{
    public bool isGameStarted = false;
    public bool isGameEnded;
    private int _countPipe = 0;
    public GameObject pipesContainer;
    public GameObject[] pipesContainerArray;
    private int _pipeSelector;
    private float _pipeSize = 0;//Tamanho de cada pipe; ele é somado com o tamanho da imgame da pipe	
    public float speed = 10f; //usado para movimentar o pipe "player"!
    public Vector3 screenLimitSize;//medida da camera;
    public GameObject previousPipe;//pipe anterior;
    public GameObject nextPipe;//proximo pipe;
    public bool outsideOfCamera;
    public GameObject pipeEngine;

    private GameObject _mCamera;//Peguar a camera
    private Camera _mCameraComp;//Componente centroduzido de cima;

// Start is called before the first frame update
    void Start()
    {
        pipeEngine = GameObject.Find("PipeEngine");//centroduzido propositalmente;
        _mCamera = GameObject.Find("Main Camera");//centroduzido propositalmente;
        _mCameraComp = _mCamera.GetComponent<Camera>();//neste caso não é nescessario mas num é problema;
        pipesContainer = GameObject.Find("PipeContainer");
        
        MeasureScreen();
        SearchPipes();
    }

    //Esta função servirar para procurarar por todos os pipes que facilmente é inserido em forma de pocembo;
    void SearchPipes()
    {
        //colocar todos os objetos que estão com a tag PipesTag:
        pipesContainerArray = GameObject.FindGameObjectsWithTag("PipesTag");
        
        
        for (int i = 0; i < pipesContainerArray.Length; i++)
        {//desativar todos eles;
            // Templates tagged PipesTag are moved under PipeContainer and disabled, so only copies
            // take part. At least one is needed, or indexing the empty array throws.
            pipesContainerArray[i].gameObject.transform.parent = pipesContainer.transform; // colocar todos o objetos desativados dentro do objeto PipeContainer
            pipesContainerArray[i].gameObject.SetActive(false); //desativar todos os objetos;
            pipesContainerArray[i].gameObject.name = "PipeOFF_" + i; //dar o numero de contagem para eles;

        }
        
        CreatePipes();
    }

    void CreatePipes()
    {

        // Copies are named "Pipe1", "Pipe2" and so on, so PipePosition can find the previous one
        // by name.
        _countPipe++;//usado somente para aumentarar o numero na expontação do Instanciar "Cópia"
        _pipeSelector = Random.Range(0, pipesContainerArray.Length); // Dar um numero aleatorio para
        
        GameObject pipegoCreated; // Criar;
        pipegoCreated = Instantiate(pipesContainerArray[_pipeSelector]);//Instanciar "Copiar" o pipe escolhido para o pipe criado
        pipegoCreated.SetActive(true); //Ligar o pipe; se não tivesse ligado oque o SetActive tinha o desligado;
        pipegoCreated.gameObject.name = "Pipe" + _countPipe; //Dar um nome ao proprio pipe que foi "pecho" de forma aleatoria;
        pipegoCreated.gameObject.transform.parent = this.gameObject.transform; // collocar o pipecriado ele como filho "Inciado" dentro do componente Pipe Engine;


        PipePosition();

    }

    void PipePosition()
    {

        previousPipe = GameObject.Find("Pipe" + (_countPipe - 1));//encontrar o name dele anterior;
        nextPipe = GameObject.Find("Pipe" + (_countPipe));//encontrar o novo "proximo" que ta chegando"final das contas";

        MeasurePipes();//Medir o pipes;

        // New obstacles appear at world x 9 with a whole-number height from -2 to 2, because the
        // int Random.Range leaves out the upper bound.
        nextPipe.transform.position = new Vector3(9, Random.Range(-2, 3), 0);//limitar quando os novos pipes vão sair;
        // Resetting the flag makes Update destroy each obstacle only once.
        outsideOfCamera = false;//libera a verificação de saída da tela no Update;
    }


    void MeasureScreen()
    {//medir a tela deixando a margem para destruir o objeto;
        // Left screen edge in world units minus a 1-unit margin. An edge at -9 gives -10.
        screenLimitSize =
            new Vector3(_mCameraComp.ScreenToWorldPoint(new Vector3(0, 0)).x - 1, 0);
        
    }

    void MeasurePipes()
    {
        for (int i = 0; i < previousPipe.transform.childCount; i++)
        {//procurar todos os filhos diretos dele
            
            if (previousPipe.transform.GetChild(i).gameObject.GetComponent<Pipes>() != null) //se achar:
            {//pegar só os processos que tenha o pipes em forma de componente
                float widthSprite = previousPipe.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>()
                    .bounds.size.x;
                // Adds up the widths of the children that carry Pipes. Update adds this to
                // previousPipe's x, so the whole obstacle is off screen before it is removed.
                _pipeSize += widthSprite;
            }

        }
        

    }
    
    // Update is called once per frame
    void Update()
    {
        if (isGameStarted && !isGameEnded) //mexer os pipes;
        {
            // The engine object moves, not each obstacle. Copies are its children, so they move
            // with it.
            pipeEngine.transform.Translate ( (Vector3.left) * speed * Time.deltaTime); //mexer;
        }

        if (previousPipe.transform.position.x+_pipeSize < screenLimitSize.x && outsideOfCamera == false) //se o pipe anterior sair da tela;
        {
            outsideOfCamera = true;
            DestroyPipe();
        }
    }

    //let the pipe be destroyed;
    void DestroyPipe()
    {
        Destroy(previousPipe);
        _pipeSize = 0;//zero para eu poder medir dinovo
        previousPipe = null; // limpar o processo em que eu tenho o valor atribuido;
        CreatePipes();//usado para recriar novamente;
    }
}
