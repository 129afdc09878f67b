/*
 * Drives one player's seat display: it spawns the avatar under this transform, shows a bid sign
 * and bid number on a banner, spawns a +1 effect and switches a glow on or off.
 */
using UnityEngine;

public class PlayerScene : MonoBehaviour
{
    public Transform tarneebPosition;
    public GameObject Talbeh_Banner;
    public GameObject pluseOneSign;
    public GameObject glow;

    void Start()
    {

    }

    void Update()
    {

    }

    public void Avatar(GameObject avatar)
    {
        GameObject playerAvatar = Instantiate(avatar, transform.position, Quaternion.identity) as GameObject;
        playerAvatar.transform.parent = transform;
        // Resetting the scale to one makes the avatar follow this transform's scale instead of
        // keeping the prefab's scale.
        playerAvatar.transform.localScale = Vector3.one;
    }

    public void ShowTarneebAndBid(GameObject tarneebSign, int bid)
    {
        GameObject tarneeb = Instantiate(tarneebSign, tarneebPosition.position, Quaternion.identity) as GameObject;
        tarneeb.transform.parent = tarneebPosition;
        tarneeb.transform.localScale = Vector3.one;

        Talbeh_Banner.SetActive(true);
        Talbeh_Banner.transform.GetChild(0).GetComponent<tk2dTextMesh>().text = bid.ToString();
        // Commit rebuilds the tk2d text mesh; without it the new text would not appear.
        Talbeh_Banner.transform.GetChild(0).GetComponent<tk2dTextMesh>().Commit();
    }

    public void HideTarneebAndBid()
    {
        // The guard lets Hide run safely when no sign was ever shown.
        if (tarneebPosition.childCount > 0)
        {
            Destroy(tarneebPosition.GetChild(0).gameObject);
        }

        Talbeh_Banner.transform.GetChild(0).GetComponent<tk2dTextMesh>().text = string.Empty;
        Talbeh_Banner.transform.GetChild(0).GetComponent<tk2dTextMesh>().Commit();

        Talbeh_Banner.SetActive(false);
    }

    public void PluseOneSign()
    {
        // The +1 effect is not parented, so it stays where it was spawned even if the seat moves.
        Instantiate(pluseOneSign, transform.position + new Vector3(50, 5, -100), Quaternion.identity);
    }

    public void TurnOn()
    {
        glow.SetActive(true);
    }

    public void TurnOff()
    {
        glow.SetActive(false);
    }
}
