using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// dev_release is on from the release date ("yyyy-MM-dd") on; before it the menu shows no ads.
/// </summary>
public class read_date : MonoBehaviour
{
    public static bool dev_release;
    public string release_date;

    void Awake()
    {
        dev_release = DateTime.Today >= DateTime.ParseExact(release_date, "yyyy-MM-dd", CultureInfo.InvariantCulture);
    }
}
