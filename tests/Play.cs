using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the example as typed input would.
/// </summary>
static class Play
{
    public static void Type(params string[] lines)
    {
        foreach (var line in lines)
        {
            Program.Command(line);
        }
    }

    public static void Level()
    {
        Program.Start();
        Type("click Menu LoadScene 1", "run 1");
    }

    public static int Scene => SceneManager.GetActiveScene().buildIndex;

    public static GameObject Find(string name) => GameObject.Find(name);

    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    public static Vector3 At(string name) => GameObject.Find(name).transform.position;

    /// <summary>
    /// Sets a body down at x, z on the ground, as if it had walked there.
    /// </summary>
    public static void Put(string body, float x, float z) => GameObject.Find(body).transform.position = new Vector3(x, 0.5f, z);
}
