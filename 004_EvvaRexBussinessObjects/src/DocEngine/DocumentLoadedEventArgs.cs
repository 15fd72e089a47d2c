/*
 * Event arguments that carry the loaded EngineDocument to handlers, set once at construction and
 * read-only afterwards.
 */
using EvvaRex.BussinessObjects.Engine;
using System;

namespace EvvaRex.BussinessObjects.DocEngine
{
    public class DocumentLoadedEventArgs : EventArgs
    {
        public EngineDocument Document { get; }
        public DocumentLoadedEventArgs(EngineDocument document)
        {
            Document = document;
        }
    }
}
