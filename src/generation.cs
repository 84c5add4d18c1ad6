/*
 * Grows the level: the first time anything enters this trigger, it tries to place a random block
 * 10 units away in each of the four directions. Each placed block is counted in the shared Global
 * component, which decides when one finish block may appear.
 */
using UnityEngine;

public class generation : MonoBehaviour
{
    /// <summary>
    /// Set after the first trigger entry so that later entries do not generate again.
    /// </summary>
    private bool use;

    public GameObject Glob;

    public Global globvar;

    public GameObject freeBlock;

    public GameObject oneBlock;

    public GameObject twoBlock;

    public GameObject finBlock;

    private void Start()
    {
        // Короткое переименование префабов
        transform.parent.gameObject.name = transform.parent.gameObject.name.Replace("(Clone)", string.Empty);

        // Finds the shared counter by the Global tag, so every block's trigger updates the same
        // Global component.
        Glob = GameObject.FindGameObjectWithTag("Global");
        globvar = Glob.GetComponent<Global>();
    }

    //Вызываем процедуру генерации
    private void OnTriggerEnter()
    {
        if (use == false)
        {
            Gen(new Vector3(transform.position.x - 10f, 0f, transform.position.z), 1);
            Gen(new Vector3(transform.position.x + 10f, 0f, transform.position.z), 1);
            Gen(new Vector3(transform.position.x, 0f, transform.position.z + 10f), 1);
            Gen(new Vector3(transform.position.x, 0f, transform.position.z - 10f), 1);
        }

        use = true;
    }

    //Процедура генерации
    private void Gen(Vector3 center, float radius)
    {
        // A radius-1 sphere at the target point finds any existing collider, so occupied spots are
        // skipped and no second block is placed there.
        Collider[] hitColliders = Physics.OverlapSphere(center, radius);

        if (hitColliders.Length == 0)
        {
            // Random.Range with int bounds returns 0 to 9: three values each give a free, one or
            // two block, and 8 is the finish-block chance.
            int i = Random.Range(0, 10);

            if (i == 0 || i == 5 || i == 7)
            {
                Instantiate(freeBlock, center, Quaternion.identity);
                globvar.Generations++;
            }

            if (i == 1 || i == 3 || i == 9)
            {
                Instantiate(oneBlock, center, Quaternion.identity);
                globvar.Generations++;
            }

            if (i == 2 || i == 4 || i == 6)
            {
                Instantiate(twoBlock, center, Quaternion.identity);
                globvar.Generations++;
            }

            if (i == 8)
            {
                // The finish block replaces a free block only after Global allows it and none has
                // been placed; for example a roll of 8 with GenerateFin false still gives
                // freeBlock.
                if (globvar.FinishGen == true || globvar.GenerateFin == false)
                {
                    Instantiate(freeBlock, center, Quaternion.identity);
                    globvar.Generations++;
                }
                else
                {
                    Instantiate(finBlock, center, Quaternion.identity);
                    globvar.Generations++;
                    globvar.FinishGen = true;
                }
            }

            Debug.Log("Gen Number: " + i);
            Debug.Log("Generations: " + globvar.Generations);
        }
    }
}
