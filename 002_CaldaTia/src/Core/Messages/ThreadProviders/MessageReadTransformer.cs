using System.Collections.Generic;
using System.Linq;
using StudentEngage.Models.Dtos.InstantMessaging;

namespace CaldaTia.Core.Messages.ThreadProviders
{
    /// <summary>
    /// Applies read receipts to a thread's messages and remembers which ids were read, so copies of
    /// those messages that arrive later can be marked too.
    /// </summary>
    public class MessageReadTransformer
    {
        public HashSet<int> ReadMessageIds = new HashSet<int>();

        public void TransformToBeRead(List<InstantMessageDTO> messages, IEnumerable<int> newlyReadMessageIds)
        {
            //hash set for faster lookup
            var readMessageIds = new HashSet<int>(newlyReadMessageIds);

            foreach (var message in messages.Where(message => readMessageIds.Contains(message.Id)))
            {
                message.HasBeenRead = true;
            }

            // Messages is newest first: every message older than the newest read one is read too.
            var indexLastReadMessage = messages.FindIndex(m => m.HasBeenRead.HasValue && m.HasBeenRead.Value);
            // FindIndex returns -1 when no message is read, and then nothing more is marked.
            if (indexLastReadMessage >= 0)
            {
                for (var i = indexLastReadMessage; i < messages.Count; i++)
                {
                    messages[i].HasBeenRead = true;
                }
            }

            // Remembered ids are never removed, so they survive a message being replaced by its
            // server copy.
            ReadMessageIds.UnionWith(readMessageIds);
        }

        public void TransformToBeReadIfNeeded(InstantMessageDTO instantMessage)
        {
            if (ReadMessageIds.Contains(instantMessage.Id))
                instantMessage.HasBeenRead = true;
        }
    }
}
