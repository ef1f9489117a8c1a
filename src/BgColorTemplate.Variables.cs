/*
 * Declares the per-entry key and six integer fields, plus the shared static table and its one-time
 * initialization flag.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class BgColorTemplate
{
    public string key;
    public int R1;
    public int G1;
    public int B1;
    public int R2;
    public int G2;
    public int B2;

    protected static Dictionary<string, BgColorTemplate> msData = new Dictionary<string, BgColorTemplate>();
    protected static bool msIsInit = false;
}
