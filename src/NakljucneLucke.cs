using UnityEngine;

public class NakljucneLucke : MonoBehaviour //spreminja lucke v knjigarni
{
    int rand;
    public Sprite[] lucka;
    void Start()
    {
        // The integer overload excludes the maximum, so the index stays within 0 to Length minus
        // 1; an empty array throws.
        rand = Random.Range(0, lucka.Length);
		GetComponent<SpriteRenderer>().sprite = lucka[rand];//zasiguri, da na scenah ne bo vedno isto
    }
    void Update()
    {
        
    }
}
