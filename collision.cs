/*
 * When this object collides with anything tagged "dino", hides obj1 and obj2 and shows both
 * activate components, and it ignores every other collision.
 */
using UnityEngine;

public class collision : MonoBehaviour
{
    public GameObject obj1;
    public GameObject obj2;
    public GameObject activate_component;
    public GameObject activate_component_1;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "dino")
        {
            obj1.SetActive(false);
            obj2.SetActive(false);
            activate_component.SetActive(true);
            activate_component_1.SetActive(true);
        }
    }
}
