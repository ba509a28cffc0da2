/*
 * Stores sequences keyed by their id, so they can be looked up by name. LinkSequences calls Link
 * on every stored sequence, passing both the elements repository and this repository.
 */
using System;
using System.Collections.Generic;
using PelbeVex.DemoSystem.Core.Sequences;

namespace PelbeVex.DemoSystem.Core.Repositories
{
    public class SequencesRepository
    {
        public class SequenceDoesntExistException : Exception
        {
            public SequenceDoesntExistException(string sequenceName) : 
                base(string.Format("You have specified a sequence that doesn't exists. Sequence: {0}", sequenceName)) { }
        }

        public class SequenceAlreadyExistException : Exception
        {
            public SequenceAlreadyExistException(string sequenceName) :
                base(string.Format("You have already specified a sequence with the same id. Element: {0}", sequenceName)) { }
        }

        private Dictionary<string, Sequence> Sequences;

        public SequencesRepository()
        {
            Sequences = new Dictionary<string, Sequence>();
        }

        public Sequence GetSequence(string sequenceName)
        {
            try
            {
                // Any failure, such as a missing key, is turned into SequenceDoesntExistException.
                return Sequences[sequenceName];
            }
            catch (Exception)
            {
                throw new SequenceDoesntExistException(sequenceName);
            }

        }

        public void AddSequence(Sequence newSequence, Boolean checkUnity)
        {
            try
            {
                // Dictionary.Add throws on a duplicate id, and the first sequence is kept. A null
                // id raises ArgumentNullException, a subtype, which is handled the same way. The
                // error only reaches the caller when checkUnity is true.
                Sequences.Add(newSequence.Id, newSequence);
            }
            catch (System.ArgumentException)
            {
                if (checkUnity)
                    throw new SequenceAlreadyExistException(newSequence.Id);
            }
        }

        public void AddSequence(Sequence newSequence)
        {
            // This overload silently ignores duplicates.
            AddSequence(newSequence, false);
        }

        public void LinkSequences(ElementsRepository elementsRepository)
        {
            foreach (var key in Sequences.Keys)
            {
                Sequence currSeq = Sequences[key];
                // Each sequence receives this repository as well as the elements repository.
                currSeq.Link(elementsRepository, this);
            }
        }

    }
}
