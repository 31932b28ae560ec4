/*
 * Keeps a cloud quad ahead of the player: Start finds the Player object and picks an atlas
 * quarter, Update fades the cloud and turns it toward the player each frame, and MoveCloud picks a
 * new quarter and respawns it ahead once it is availableRange behind.
 */
using UnityEngine;

public class CloudB: MonoBehaviour
{
    private int availableRange;
    private GameObject player;

	// Use this for initialization
	public CloudB () 
    {
        availableRange = 450;
	}
	
    public virtual void Start()
    {
        player = GameObject.Find("Player");
        RandomCloud();
    }

    public virtual void RandomCloud()
    {
        // Int Range excludes 3, so the offsets (nRandom%2, nRandom/2) give the quarters (0,0),
        // (0.5,0) or (0,0.5).
        int nRandom = Random.Range(0,3);

        Mesh mesh = (GetComponent("MeshFilter") as MeshFilter).mesh;
        Vector2[] uvs = new Vector2[4] {
				new Vector2 (0, 0),
				new Vector2 (0.5f, 0),
				new Vector2 (0, 0.5f),
				new Vector2 (0.5f, 0.5f)
		};

        for (int i = 0; i < mesh.uv.Length; i++)
        {
            uvs[i].x += (nRandom % 2) * 0.5f;
            uvs[i].y += (nRandom / 2) * 0.5f;
        }

        mesh.uv = uvs;
    }

	// Update is called once per frame
	public virtual void Update () 
    {
        Vector3 playerPos = player.transform.position;
        float dist =  playerPos.z - this.transform.position.z;

        // Alpha falls linearly with distance: dist 225 gives 0.5, and halving the whole colour
        // makes it 0.25.
        Color tintColor = new Color (1f, 1f, 1f, (availableRange - dist) / availableRange);
        tintColor *= 0.5f;
        renderer.material.SetColor("_TintColor", tintColor);

        transform.LookAt(playerPos);

        if (dist >= availableRange)
            MoveCloud ();
    }

    public virtual void MoveCloud ()
    {
        RandomCloud();
        Vector3 randomPos;

        randomPos.x = Random.Range(-100, 100);
        randomPos.y = Random.Range(-100, 100);
        randomPos.z = player.transform.position.z + availableRange - Random.Range(0, 100);

        transform.position = randomPos;
    }
}
