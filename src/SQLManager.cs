/*
 * The game's saved progress in an SQLite file under Application.persistentDataPath: picked items
 * per level, placed items and slot layouts, open states and cabinets per level and scene, the
 * inventory with counts and use times, and key/value other-info. Values always go in as SQL
 * parameters. A bag row keeps the level it was got in. Scene 0 reads an open state saved under any
 * scene of the level (the Event close-ups read so). DeleAll wipes everything, DeleAllData one level,
 * with its bag rows and its "key|level,scene" notes.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Microsoft.Data.Sqlite;
using UnityEngine;

/// <summary>
/// Keeps all save data in one SQLite database through three private helpers: Write runs a
/// statement, Read returns one value, and ReadRows returns every row as an object array. Each
/// helper opens its own connection and disposes it before returning, so public calls share no
/// connection or transaction. The getters turn a missing row into a default (false, 0, an empty
/// string or the caller's value) and cast SQLite integers from long. The Change, Save and Set
/// methods use INSERT OR REPLACE on each table's primary key, so saving the same key again
/// overwrites the earlier row.
/// </summary>
public class SQLManager
{
    private static SQLManager instance;
    /// <summary>
    /// Static, so the paths already opened in this process are remembered across calls and Open
    /// creates the tables only once per run.
    /// </summary>
    private static HashSet<string> createdFiles = new HashSet<string>();

    private static readonly string[] tables = {
        "getItem (name TEXT, level INTEGER, state INTEGER, PRIMARY KEY (name, level))",
        "putItem (name TEXT, level INTEGER, scene INTEGER, state INTEGER, PRIMARY KEY (name, level, scene))",
        "putItemCanGet (name TEXT, level INTEGER, scene INTEGER, value TEXT, PRIMARY KEY (name, level, scene))",
        "opState (name TEXT, level INTEGER, scene INTEGER, state INTEGER, PRIMARY KEY (name, level, scene))",
        "overGuizi (level INTEGER, scene INTEGER, guizi INTEGER, state INTEGER, PRIMARY KEY (level, scene, guizi))",
        "guiziState (name TEXT, level INTEGER, scene INTEGER, canOpen INTEGER, PRIMARY KEY (name, level, scene))",
        "inventory (id INTEGER PRIMARY KEY AUTOINCREMENT, name TEXT UNIQUE, count INTEGER, useTimes INTEGER, level INTEGER)",
        "otherInfo (key TEXT PRIMARY KEY, value TEXT)"
    };

    public static SQLManager GetInstance()
    {
        if (instance == null)
        {
            instance = new SQLManager();
        }
        return instance;
    }

    private SqliteConnection Open()
    {
        string file = Path.Combine(Application.persistentDataPath, "game.db");
        // Add is true on the first open of this path in a run, so the tables are made then. Later
        // opens skip that step unless the file has gone missing, for example deleted during play,
        // when File.Exists is false and the tables are made again. CREATE TABLE IF NOT EXISTS
        // leaves existing tables and rows alone.
        bool fresh = createdFiles.Add(file) || !File.Exists(file);
        SqliteConnection connection = new SqliteConnection("Data Source=" + file);
        connection.Open();
        if (fresh)
        {
            foreach (string table in tables)
            {
                Execute(connection, "CREATE TABLE IF NOT EXISTS " + table);
            }
        }
        return connection;
    }

    private static SqliteCommand Command(SqliteConnection connection, string sql, object[] values)
    {
        SqliteCommand command = connection.CreateCommand();
        command.CommandText = sql;
        for (int i = 0; i < values.Length; i++)
        {
            // Each value binds to a parameter named by its position, $0 for the first. This lets
            // the SQL use one value twice, as GetOPState does with $2 and AddItem with $1.
            command.Parameters.AddWithValue("$" + i, values[i]);
        }
        return command;
    }

    private static void Execute(SqliteConnection connection, string sql, params object[] values)
    {
        using (SqliteCommand command = Command(connection, sql, values))
        {
            command.ExecuteNonQuery();
        }
    }

    private void Write(string sql, params object[] values)
    {
        using (SqliteConnection connection = Open())
        {
            Execute(connection, sql, values);
        }
    }

    private object Read(string sql, params object[] values)
    {
        using (SqliteConnection connection = Open())
        using (SqliteCommand command = Command(connection, sql, values))
        {
            // ExecuteScalar gives the first column of the first row, and null when no row matches;
            // the getters turn that null into their defaults.
            return command.ExecuteScalar();
        }
    }

    private List<object[]> ReadRows(string sql, params object[] values)
    {
        List<object[]> rows = new List<object[]>();
        using (SqliteConnection connection = Open())
        using (SqliteCommand command = Command(connection, sql, values))
        using (SqliteDataReader reader = command.ExecuteReader())
        {
            while (reader.Read())
            {
                object[] row = new object[reader.FieldCount];
                reader.GetValues(row);
                rows.Add(row);
            }
        }
        return rows;
    }

    //拾取
    public bool GetGetItemState(string key, int level)
    {
        object state = Read("SELECT state FROM getItem WHERE name = $0 AND level = $1", key, level);
        // Microsoft.Data.Sqlite returns INTEGER columns as long, hence the cast before comparing
        // with 1.
        return state != null && (long)state == 1;
    }

    public void ChangeGetItemState(string key, int level, bool state)
    {
        Write("INSERT OR REPLACE INTO getItem (name, level, state) VALUES ($0, $1, $2)", key, level, state ? 1 : 0);
    }

    //放置
    public bool GetPutItemState(string key, int level, int scene)
    {
        object state = Read("SELECT state FROM putItem WHERE name = $0 AND level = $1 AND scene = $2", key, level, scene);
        return state != null && (long)state == 1;
    }

    public void ChangePutItemState(string key, int level, int scene, bool state)
    {
        Write("INSERT OR REPLACE INTO putItem (name, level, scene, state) VALUES ($0, $1, $2, $3)", key, level, scene, state ? 1 : 0);
    }

    public string GetPutItemState_canGet(string key, int level, int scene, string defaultValue = "")
    {
        object value = Read("SELECT value FROM putItemCanGet WHERE name = $0 AND level = $1 AND scene = $2", key, level, scene);
        return value == null ? defaultValue : (string)value;
    }

    public void ChangePutItemState_canGet(string key, int level, int scene, string value)
    {
        Write("INSERT OR REPLACE INTO putItemCanGet (name, level, scene, value) VALUES ($0, $1, $2, $3)", key, level, scene, value);
    }

    //打开状态
    public bool GetOPState(string key, int level, int scene, bool defaultValue)
    {
        // With scene 0 every scene of the level matches, and ORDER BY rowid DESC makes the latest
        // save win. INSERT OR REPLACE deletes the old row and inserts a new one, which gets a
        // higher rowid than the rows already there. Example: "door" saved true in scene 3, then
        // false in scene 5, reads false for scene 0.
        object state = Read("SELECT state FROM opState WHERE name = $0 AND level = $1 AND ($2 = 0 OR scene = $2) ORDER BY rowid DESC", key, level, scene);
        return state == null ? defaultValue : (long)state == 1;
    }

    public void ChangeOPState(string key, int level, int scene, bool state)
    {
        Write("INSERT OR REPLACE INTO opState (name, level, scene, state) VALUES ($0, $1, $2, $3)", key, level, scene, state ? 1 : 0);
    }

    //柜子
    public void SaveOverGuiZi(int level, int scene, int guiziIndex, int state)
    {
        Write("INSERT OR REPLACE INTO overGuizi (level, scene, guizi, state) VALUES ($0, $1, $2, $3)", level, scene, guiziIndex, state);
    }

    public int GetOverGuiZi(int level, int scene, int guiziIndex)
    {
        object state = Read("SELECT state FROM overGuizi WHERE level = $0 AND scene = $1 AND guizi = $2", level, scene, guiziIndex);
        return state == null ? 0 : (int)(long)state;
    }

    public void ChangeGuiZiState(int guiziID, int level, int scene, bool canOpen)
    {
        // The id is saved as text, so GetGuiZiState and the name lists see guizi 7 as "7".
        Write("INSERT OR REPLACE INTO guiziState (name, level, scene, canOpen) VALUES ($0, $1, $2, $3)", guiziID.ToString(), level, scene, canOpen ? 1 : 0);
    }

    public int GetGuiZiState(string guiziName, int level, int scene)
    {
        object canOpen = Read("SELECT canOpen FROM guiziState WHERE name = $0 AND level = $1 AND scene = $2", guiziName, level, scene);
        return canOpen == null ? 0 : (int)(long)canOpen;
    }

    public string GetAllCanOpenName(int level, int scene)
    {
        return GuiziNames(level, scene, 1);
    }

    public string GetAllDontCanOpenName(int level, int scene)
    {
        return GuiziNames(level, scene, 0);
    }

    private string GuiziNames(int level, int scene, int canOpen)
    {
        List<string> names = new List<string>();
        // Rows come in the order they were last written, because a replace gives a row a new
        // rowid. The names are joined by commas, and the result is an empty string when none
        // match.
        foreach (object[] row in ReadRows("SELECT name FROM guiziState WHERE level = $0 AND scene = $1 AND canOpen = $2 ORDER BY rowid", level, scene, canOpen))
        {
            names.Add((string)row[0]);
        }
        return string.Join(",", names.ToArray());
    }

    //背包
    public void AddItem(string itemName, int count, int useTimes)
    {
        // Because name is UNIQUE, adding an item already held only raises its count. Example:
        // holding "key" with count 1 and useTimes 3, AddItem("key", 2, 5) leaves count 3 and
        // useTimes 3. The level and id stay those of the first pick, so GetInventory keeps its
        // place.
        Write("INSERT INTO inventory (name, count, useTimes, level) VALUES ($0, $1, $2, $3) ON CONFLICT(name) DO UPDATE SET count = count + $1", itemName, count, useTimes, GameManager.cur_level);
    }

    public int GetItemCount(string itemName)
    {
        object count = Read("SELECT count FROM inventory WHERE name = $0", itemName);
        return count == null ? 0 : (int)(long)count;
    }

    /// <summary>
    /// Uses the item once. It returns true when that used up one of the item, which then leaves the
    /// bar, and false while it still has uses left or is not held.
    /// </summary>
    public bool UseItem(string itemName)
    {
        List<object[]> rows = ReadRows("SELECT count, useTimes FROM inventory WHERE name = $0", itemName);
        if (rows.Count == 0)
        {
            return false;
        }
        long count = (long)rows[0][0];
        long useTimes = (long)rows[0][1];
        // While more than one use is left, only useTimes drops, for example from 3 to 2, and the
        // count is untouched.
        if (useTimes > 1)
        {
            Write("UPDATE inventory SET useTimes = $1 WHERE name = $0", itemName, useTimes - 1);
            return false;
        }
        // A count of 2 becomes 1 and the row stays. A count of 1 deletes the row, after which
        // GetItemCount gives 0.
        if (count > 1)
        {
            Write("UPDATE inventory SET count = $1 WHERE name = $0", itemName, count - 1);
        }
        else
        {
            Write("DELETE FROM inventory WHERE name = $0", itemName);
        }
        return true;
    }

    /// <summary>
    /// The held item names in the order they were first picked, each repeated by its count.
    /// </summary>
    public ArrayList GetInventory()
    {
        ArrayList items = new ArrayList();
        foreach (object[] row in ReadRows("SELECT name, count FROM inventory ORDER BY id"))
        {
            // A count of 3 adds the name three times; a count of 0 adds none.
            for (long i = 0; i < (long)row[1]; i++)
            {
                items.Add((string)row[0]);
            }
        }
        return items;
    }

    //其他信息
    public void SetOtherInfo(string key, string value)
    {
        Write("INSERT OR REPLACE INTO otherInfo (key, value) VALUES ($0, $1)", key, value);
    }

    public string GetOtherInfo(string key)
    {
        object value = Read("SELECT value FROM otherInfo WHERE key = $0", key);
        // A stored empty string and a missing key both come back empty, and baseGuizi.GetOtherInfo
        // treats either as "use the default".
        return value == null ? string.Empty : (string)value;
    }

    //删除
    public void DeleAll()
    {
        foreach (string table in tables)
        {
            // The table name is the text before the first space of its definition, for example
            // "getItem". The rows are deleted but the tables stay.
            Write("DELETE FROM " + table.Substring(0, table.IndexOf(' ')));
        }
    }

    public void DeleAllData(int level)
    {
        foreach (string table in new string[] { "getItem", "putItem", "putItemCanGet", "opState", "overGuizi", "guiziState" })
        {
            Write("DELETE FROM " + table + " WHERE level = $0", level);
        }
        // Bag rows carry the level of their first pick, set in AddItem, so this removes the items
        // got in this level.
        Write("DELETE FROM inventory WHERE level = $0", level);
        // This matches the key|level,scene keys that baseGuizi writes. For level 2 the pattern
        // "%|2,%" matches "lamp|2,1" but not "lamp|12,1", since the "|" must sit right before the
        // level.
        Write("DELETE FROM otherInfo WHERE key LIKE $0", "%|" + level + ",%");
    }
}
