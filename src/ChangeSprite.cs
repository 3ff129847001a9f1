/*
 * Swaps this object's sprite between two images loaded from Resources as an object tagged "Player"
 * enters or leaves its trigger collider. While the player is inside, pressing Space asks the
 * assigned NextScene component to load the next level.
 */
using UnityEngine;

public class ChangeSprite : MonoBehaviour
{
    SpriteRenderer rend;
    Sprite smerokaz1, smerokaz2;
    private bool alisedotika;
    public NextScene skripta;


    // Start is called before the first frame update
    void Start()
    {
        rend = GetComponent<SpriteRenderer>();

        smerokaz1 = Resources.Load<Sprite>("crossroads");
        smerokaz2 = Resources.Load<Sprite>("crossroads_2");
        rend.sprite = smerokaz1;

        alisedotika = false;
    }

    // Update is called once per frame
    void Update()
    {
        // The flag is set only between trigger enter and exit, so Space does nothing unless the
        // player is overlapping this object.
        if (Input.GetKeyDown(KeyCode.Space) && alisedotika)
        {
            skripta.LoadNextLevel();
        }

    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            rend.sprite = smerokaz2;
            alisedotika = true;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            rend.sprite = smerokaz1;
            alisedotika = false;
        }
    }

}
