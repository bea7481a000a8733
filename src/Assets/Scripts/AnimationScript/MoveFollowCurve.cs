/*
 * Moves an icon with a "+amount" text label from a start point to an end point over one second,
 * sagging downward on the way, then destroys its own GameObject. A setPos method supplies the
 * endpoints, sprite and label. The coroutine rereads the endpoint fields every frame, so setting
 * them right after instantiation works.
 */
using UnityEngine;
using System.Collections;

public class MoveFollowCurve : MonoBehaviour
{

    public GameObject image;
    public GameObject textplus;
    public Sprite[] sprites;
    private Vector3 epos1 = new Vector3(-1.3f, 0.9f, 0);
    private Vector3 epos2 = new Vector3(0.3f, 0.9f, 0);
    private Vector3 epos3 = new Vector3(1.3f, 0.9f, 0);

    private Vector3 startPosition;
    private Vector3 endPosition;
    private Vector3 bending = Vector3.down;
    private float timeToTravel = 1f;

    /// <summary>
    /// Each frame, t = elapsed / timeToTravel runs from 0 to 1 and y gets bending.y * sin(t * PI) /
    /// 2. With bending pointing down, at t = 0.5 the icon is 0.5 units below the straight path.
    /// </summary>
    IEnumerator Start()
    {
        float timeStamp = Time.time;
        while (Time.time < timeStamp + timeToTravel)
        {
            Vector3 currentPos = Vector3.Lerp(startPosition, endPosition, (Time.time - timeStamp) / timeToTravel);
            currentPos.x += bending.x * Mathf.Sin(Mathf.Clamp01(-(Time.time - timeStamp) / timeToTravel) * Mathf.PI);
            currentPos.y += bending.y * Mathf.Sin(Mathf.Clamp01((Time.time - timeStamp) / timeToTravel) * Mathf.PI) / 2f;
            transform.position = currentPos;
            yield return null;
        }
        Destroy(gameObject);
    }

    public void setPosStar(Vector3 spos, Vector3 epos,int sl)
    {
        startPosition = spos;
        endPosition = epos;
        // This method uses index 0 and the next two use 1 and 2, so sprites needs three entries;
        // for sl = 5 the label reads "+5".
        image.GetComponent<SpriteRenderer>().sprite = sprites[0];
        textplus.GetComponent<TextMesh>().text = "+"+sl;
    }
    public void setPosCoin(Vector3 spos, Vector3 epos, int sl)
    {
        startPosition = spos;
        endPosition = epos;
        image.GetComponent<SpriteRenderer>().sprite = sprites[1];
        textplus.GetComponent<TextMesh>().text = "+" + sl;
    }
    public void setPosRubi(Vector3 spos, Vector3 epos, int sl)
    {
        startPosition = spos;
        endPosition = epos;
        image.GetComponent<SpriteRenderer>().sprite = sprites[2];
        textplus.GetComponent<TextMesh>().text = "+" + sl;
    }
    public void setPosTH(Vector3 spos, Vector3 epos,Sprite img,int sl)
    {
        startPosition = spos;
        endPosition = epos;
        image.GetComponent<SpriteRenderer>().sprite = img;
        textplus.GetComponent<TextMesh>().text = "+" + sl;
    }
}
