// Stand-in for the maker's Word wrapper (Lanrinix.WordConnector): the interfaces the program calls.
using System;
using Lanrinix.WordConnector.Consts;

namespace Lanrinix.WordConnector.Interfaces
{
    public interface IApplication : IDisposable
    {
        IDocuments Documents { get; }
        bool Visible { set; }
    }

    public interface IDocuments
    {
        IDocument Add(string template);
    }

    public interface IDocument
    {
        IDocumentProperties CustomDocumentProperties { get; }
        IFields Fields { get; }
        IBookmarks Bookmarks { get; }
        void Save(string path);
        void Close();
        void AddInDocumentEnd(string file);
        void GoToBookMark(IBookmark bookmark);
        IRange AddInDocument(string file);
    }

    public interface IDocumentProperties
    {
        int Count { get; }
        IDocumentProperty this[int index] { get; }
        IDocumentProperty this[string name] { get; }
    }

    public interface IDocumentProperty
    {
        string Name { get; }
        object Value { get; set; }
    }

    public interface IFields
    {
        void Update();
    }

    public interface IBookmarks
    {
        bool ShowHidden { set; }
        bool Exists(string name);
        IBookmark this[string name] { get; }
        void Add(string name, IRange range);
    }

    public interface IBookmark
    {
        IRange Range { get; }
    }

    public interface IRange
    {
        string Text { set; }
        IListFormat ListFormat { get; }
        IRange GoToNext(WdGoToItem what);
        void Delete();
        void InsertParagraphAfter();
    }

    public interface IListFormat
    {
        void ApplyNumberDefault();
        void ApplyBulletDefault();
    }
}
