/*
 * Creates a uniquely named folder under the system temp path, writes test files into it by name,
 * and on Dispose deletes it with everything below it.
 */
using System;
using System.IO;

/// <summary>
/// A folder of test files, removed at the end.
/// </summary>
sealed class TempDir : IDisposable
{
    public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "mt_" + Guid.NewGuid().ToString("N"));

    public TempDir() { Directory.CreateDirectory(Path); }

    /// <summary>
    /// params lets a test pass a few bytes inline, e.g. File("a.txt", 1, 2, 3); an existing file of
    /// that name is overwritten.
    /// </summary>
    public string File(string name, params byte[] data)
    {
        string p = System.IO.Path.Combine(Path, name);
        System.IO.File.WriteAllBytes(p, data);
        return p;
    }

    public void Dispose()
    {
        // Attributes are reset first so files marked read-only, as the rename test does, do not
        // stop the recursive delete.
        foreach (string f in Directory.GetFiles(Path, "*", SearchOption.AllDirectories))
            System.IO.File.SetAttributes(f, FileAttributes.Normal);
        Directory.Delete(Path, true);
    }
}
