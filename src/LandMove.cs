using UnityEngine;
/// <summary>
/// Moves back and forth along the flags, from first to last and back.
/// </summary>
public class LandMove : MonoBehaviour
{
    [SerializeField]
    private Transform[] flags;
    [SerializeField]
    private float speed = 1f;
    /// <summary>
    /// Starts heading to flags[1], so at least two flags are needed.
    /// </summary>
    int index = 1;
    int dir = 1;

    private void Start()
    {
        transform.position = flags[0].position;
    }
    // Update is called once per frame
    void Update()
    {
        if (transform.position != flags[index].position)
        {
            transform.position = Vector3.MoveTowards(transform.position, flags[index].position, speed * Time.deltaTime);
        }
        else
        {
            // The direction turns back at both ends of the array, before the next flag is taken.
            if (index == flags.Length - 1)
            {
                dir = -1;
            }
            if (index == 0)
            {
                dir = 1;
            }
            index += dir;
        }
    }
}
