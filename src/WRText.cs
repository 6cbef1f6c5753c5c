/*
 * Stores seven flags as "0" or "1" lines in MyData.txt under persistentDataPath, one line per
 * index from 0 to 6. Start creates the file with seven "0" lines if it is missing and caches the
 * lines in infoall. GetInfo rereads the file on each call, and SetInfo rebuilds the whole file
 * with one flag set. Index 6 is derived: SetInfo writes it as "1" only when indices 2 to 5 are all
 * "1", or when 6 itself is passed. The static instance is set in Start, so it is null until then.
 */
using UnityEngine;
using System.IO;
using System.Collections;
using System;

public class WRText : MonoBehaviour
{
    /// <summary>
    /// Lines of the file as strings; a flag's index is its line number counting from 0.
    /// </summary>
    private ArrayList infoall;

    public GUISkin skin;
    public static WRText instance;
    // Use this for initialization
    void Start()
    {
        instance = this;

        FileInfo t = new FileInfo(Application.persistentDataPath + "//" + "MyData.txt");
        if (!t.Exists)
        {
            // Each call appends one "0" line, so seven calls give a seven-line file.
            CreateFile(Application.persistentDataPath, "MyData.txt", "0");
            CreateFile(Application.persistentDataPath, "MyData.txt", "0");
            CreateFile(Application.persistentDataPath, "MyData.txt", "0");
            CreateFile(Application.persistentDataPath, "MyData.txt", "0");
            CreateFile(Application.persistentDataPath, "MyData.txt", "0");
            CreateFile(Application.persistentDataPath, "MyData.txt", "0");
            CreateFile(Application.persistentDataPath, "MyData.txt", "0");
        }
        // LoadFile returns null if the file cannot be opened, which leaves infoall null.
        infoall = LoadFile(Application.persistentDataPath, "MyData.txt");
    }

    public bool GetInfo(int index)
    {
        // Reads from disk on every call. An index past the last line throws
        // ArgumentOutOfRangeException.
        infoall = LoadFile(Application.persistentDataPath, "MyData.txt");
        if (((string)infoall[index]) == "1")
            return true;
        else
            return false;
    }

    public void SetInfo(int index)
    {
        // The file is deleted and rebuilt with one append per index. infoall must already hold
        // seven entries from Start or GetInfo, because every index up to 6 is read.
        DeleteFile(Application.persistentDataPath, "MyData.txt");

        bool cj2 = false;
        bool cj3 = false;
        bool cj4 = false;
        bool cj5 = false;
        // Setting the flag in infoall before the loop lets the cj checks below see it.
        infoall[index] = "1";
        for (int i = 0; i < 7; i++)
        {
            if (i == 2 && (string)infoall[2] == "1")
                cj2 = true;
            if (i == 3 && (string)infoall[3] == "1")
                cj3 = true;
            if (i == 4 && (string)infoall[4] == "1")
                cj4 = true;
            if (i == 5 && (string)infoall[5] == "1")
                cj5 = true;

            // This test comes before the i == 6 rule, so passing 6 writes "1" whatever flags 2 to
            // 5 hold.
            if (i == index)
            {
                CreateFile(Application.persistentDataPath, "MyData.txt", "1");
                infoall[i] = "1";
            }
            else if (i == 6)
            {

                if (cj2 && cj3 && cj4 && cj5)
                    CreateFile(Application.persistentDataPath, "MyData.txt", "1");
                else
                    CreateFile(Application.persistentDataPath, "MyData.txt", "0");

            }

            else
                CreateFile(Application.persistentDataPath, "MyData.txt", (string)infoall[i]);               

        }
        
    }

    /// <summary>
    /// For a seven-line file this checks indices 2 to 4 (Count-2 is 5). If none of them is "0", it
    /// sets flag 5 through the static instance.
    /// </summary>
    void GetAllCJ()
    {
        for (int i = 2; i < infoall.Count-2; i++)
        {
            if (((string)infoall[i]) == "0")
                return;
        }
        instance.SetInfo(5);
    }


    
    /// <summary>  
    /// 创建一个文件。  
    /// </summary>  
    /// <param name="path">文件路径。</param>  
    /// <param name="name">文件名称。</param>  
    /// <param name="info">写入的内容。</param>  
    void CreateFile(string path, string name, string info)
    {
        //文件流信息  
        StreamWriter sw;
        // Appends one line if the file exists and creates it otherwise. The name is joined to the
        // path with "//".
        FileInfo t = new FileInfo(path + "//" + name);
        if (!t.Exists)
        {
            //如果此文件不存在则创建  
            sw = t.CreateText();
        }
        else
        {
            //如果此文件存在则打开  

            sw = t.AppendText();
        }
        //以行的形式写入信息  
        sw.WriteLine(info);
        //关闭流  
        sw.Close();
        //销毁流  
        sw.Dispose();


    }
    /// <summary>  
    /// 读取文本文件。  
    /// </summary>  
    /// <param name="path">路径。</param>  
    /// <param name="name">名字。</param>  
    ArrayList LoadFile(string path, string name)
    {
        //使用流的形式读取  
        StreamReader sr = null;
        try
        {
            // Any exception while opening, such as a missing file, returns null rather than an
            // empty list.
            sr = File.OpenText(path + "//" + name);
        }
        catch (Exception)
        {//路径与名称未找到文件则直接返回空  

            return null;

        }
        string line;
        ArrayList arrlist = new ArrayList();
        // Each line becomes one element, in file order.
        while ((line = sr.ReadLine()) != null)
        {
            //一行一行的读取  
            //将每一行的内容存入数组链表容器中  
            arrlist.Add(line);
        }
        //关闭流  
        sr.Close();
        //销毁流  
        sr.Dispose();
        //将数组链表容器返回  

        return arrlist;
    }
    /// <summary>  
    /// 删除存档。  
    /// </summary>  
    /// <param name="path">路径。</param>  
    /// <param name="name">存档名称。</param>  
    void DeleteFile(string path, string name)
    {
        //直接删除其文件  
        File.Delete(path + "//" + name);
    }


}
