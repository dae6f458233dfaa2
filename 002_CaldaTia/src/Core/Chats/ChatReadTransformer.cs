using System.Collections.Generic;
using System.Linq;
using StudentEngage.Models.Dtos.Chats;
using StudentEngage.Models.Dtos.Groups;

namespace CaldaTia.Core.Chats
{
    /// <summary>
    /// Marks chat lines as read and remembers read ids for lines that arrive later.
    /// </summary>
    public class ChatReadTransformer
    {
        public HashSet<int> ReadChatLineIds = new HashSet<int>();

        public void TransformToBeRead(List<ChatLineDto> chatLines, IEnumerable<int> newlyReadChatlineIds)
        {
            var readMessageIds = new HashSet<int>(newlyReadChatlineIds);
            foreach (var message in chatLines.Where(l => readMessageIds.Contains(l.Id)))
            {
                message.HasBeenRead = true;
            }

            // ChatLines is newest first: every line older than the newest read line is read too.
            // With five lines and the newest read at index 2, indices 2–4 become read.
            var index = chatLines.FindIndex(m => m.HasBeenRead.HasValue && m.HasBeenRead.Value);
            if (index >= 0)
            {
                for (int i = index; i < chatLines.Count; ++i)
                    chatLines[i].HasBeenRead = true;
            }

            // Only the explicitly reported ids are remembered, not the lines filled forward.
            ReadChatLineIds.UnionWith(readMessageIds);
        }

        public void TransformToBeReadIfNeeded(ChatLineDto chatLineDTO)
        {
            if (ReadChatLineIds.Contains(chatLineDTO.Id))
                chatLineDTO.HasBeenRead = true;
        }
    }
}
