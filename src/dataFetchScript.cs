/*
 * On start, finds the DB object and requests ad settings from a URL built from Account and
 * gameAbbrev.
 */
using UnityEngine;

class dataFetchScript : MonoBehaviour
{
    DB db;
    public WWW results;
    public string gameAbbrev = string.Empty;

    public string Account = string.Empty;
    void Start()
    {

        db = GameObject.Find("DB").GetComponentInChildren<DB>();
        results = db.GET("http://www.quadetix.com/getdata/" + Account + ".php?ID=" + gameAbbrev);
    }
}
