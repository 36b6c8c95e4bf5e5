/*
 * Logs one info entry and one error entry with an exception through a DorreFen logger.
 */
using System;

class Program
{
    static void Main()
    {
        DorreFen.DorreFen log = DorreFen.DorreFen.getDorreFen(typeof(Program));
        log.Info("alice", "signed in");
        log.Error("bob", "could not save", new InvalidOperationException("disk full"));
    }
}
