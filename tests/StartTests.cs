/*
 * Checks two start-up scripts. The language picker must set the chosen language and load TapSlime,
 * and ConnectSQL must read a SQLite file and print the first cell of table1.
 */
using System;
using System.IO;
using Mono.Data.Sqlite;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void PickingALanguageSetsItAndLoadsTheMainScene()
    {
        // Host.Scenes maps a scene name to a builder. Loading TapSlime therefore leaves this
        // object in place of the picker.
        Host.Scenes["TapSlime"] = () => new GameObject("TapSlime scene");
        foreach (string language in new[] { "English", "Chinese" })
        {
            StartLanguag picker = Wire<StartLanguag>("StartLanguag");
            picker.SSS.SetActive(false);
            if (language == "English")
                picker.GotoE();
            else
                picker.GotoC();
            Assert.Equal(language, Language.LanguageService.Instance.Language.Name);
            Assert.NotNull(GameObject.Find("TapSlime scene"));
            Assert.Null(GameObject.Find("StartLanguag"));
        }
    }

    [Fact]
    public void TheDatabaseCheckPrintsTheFirstCellOfTable1()
    {
        string folder = Application.persistentDataPath;
        using (SqliteConnection db = new SqliteConnection("URI=file:" + Path.Combine(folder, "ConnectTest.db")))
        {
            db.Open();
            SqliteCommand create = db.CreateCommand();
            create.CommandText = "CREATE TABLE table1 (name text, score int); INSERT INTO table1 VALUES ('first', 1), ('second', 2)";
            create.ExecuteNonQuery();
        }
        // ConnectSQL must find ConnectTest.db through this variable to print the first cell of the
        // rows just inserted.
        Environment.SetEnvironmentVariable("SQLSERVER_DATA_DIR", folder);
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        // Console output is captured here and restored in finally, so a failing frame cannot leave
        // it redirected.
        Console.SetOut(printed);
        try
        {
            new GameObject("ConnectSQL").AddComponent<ConnectSQL>();
            Host.Frame(0.02f);
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Equal("first", printed.ToString().Trim());
    }
}
