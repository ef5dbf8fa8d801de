using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Mono.Data.Sqlite;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene with the sound objects the scripts find by name, and a
/// temporary Date.db.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        SceneManager.LoadScene("");
        foreach (string name in new[] { "ButtonAudion", "LostAudion", "JiNengAudion", "DaJiAudion" })
            new GameObject(name).AddComponent<AudioSource>();
    }

    public void Dispose()
    {
        Directory.Delete(Application.persistentDataPath, true);
    }

    /// <summary>
    /// The "Data" object with these values, its Date started (Date.db made on a first run).
    /// </summary>
    protected static Date Data(int god = 0, int diamond = 0)
    {
        Date date = Ui("Data").AddComponent<Date>();
        date.God = god;
        date.Diamond = diamond;
        Host.Frame(0.02f);
        return date;
    }

    /// <summary>
    /// An object with a text, a button, an image and a sound, as the scene's UI objects have.
    /// </summary>
    protected static GameObject Ui(string name)
    {
        GameObject obj = new GameObject(name);
        obj.AddComponent<Text>();
        obj.AddComponent<Button>();
        obj.AddComponent<Image>();
        obj.AddComponent<AudioSource>();
        return obj;
    }

    /// <summary>
    /// A script on a UI object, its unset object, transform, image and sprite fields wired to
    /// objects of their own (named type.field, so no script finds them by name).
    /// </summary>
    protected static T Wire<T>(string name) where T : MonoBehaviour, new()
    {
        T script = Ui(name).AddComponent<T>();
        foreach (FieldInfo field in typeof(T).GetFields())
        {
            string part = name + "." + field.Name;
            if (field.GetValue(script) != null)
                continue;
            if (field.FieldType == typeof(GameObject))
                field.SetValue(script, Ui(part));
            else if (field.FieldType == typeof(Transform))
                field.SetValue(script, Ui(part).transform);
            else if (field.FieldType == typeof(Image))
                field.SetValue(script, Ui(part).GetComponent<Image>());
            else if (field.FieldType == typeof(Sprite[]))
                field.SetValue(script, Program.Blank(20));
            else if (field.FieldType == typeof(Sprite))
                field.SetValue(script, new Sprite());
            else if (field.FieldType == typeof(Transform[]))
                field.SetValue(script, Objects(part, 10).Select(o => o.transform).ToArray());
        }
        return script;
    }

    protected static GameObject[] Objects(string name, int count)
    {
        return Enumerable.Range(0, count).Select(i => Ui(name + i)).ToArray();
    }

    protected static GameObject Slider(string name, float full)
    {
        GameObject obj = Ui(name);
        obj.AddComponent<Slider>().maxValue = full;
        obj.GetComponent<Slider>().value = full;
        return obj;
    }

    protected static Slider SliderOf(GameObject obj)
    {
        return obj.GetComponent<Slider>();
    }

    protected static string TextOf(GameObject obj)
    {
        return obj.GetComponent<Text>().text;
    }

    protected static bool On(GameObject obj)
    {
        return obj.GetComponent<Button>().enabled;
    }

    protected static GameObject Prefab(string name)
    {
        GameObject prefab = Host.Prefab(name);
        prefab.AddComponent<Text>();
        return prefab;
    }

    /// <summary>
    /// How many copies of the prefab stand in the scene.
    /// </summary>
    protected static int Copies(GameObject prefab)
    {
        return GameObject.FindGameObjectsWithTag(prefab.tag).Count(o => o.name == prefab.name + "(Clone)");
    }

    protected static void Frames(int count, float deltaTime)
    {
        for (int i = 0; i < count; i++)
            Host.Frame(deltaTime);
    }

    /// <summary>
    /// The value saved in Date.db's row find = 1.
    /// </summary>
    protected static int Saved(string table, string column)
    {
        DBHelper db = new DBHelper("URI=file:" + Application.persistentDataPath + "/Date.db");
        SqliteDataReader reader = db.SelectWhere(table, new[] { column }, new[] { "find" }, new[] { "=" }, new[] { "1" });
        reader.Read();
        int value = Convert.ToInt32(reader.GetValue(0));
        db.CloseSqlConnection();
        return value;
    }
}
