/*
 * Holds liked state by page id, filled by SetLikes and reset by Clear, with a settable DataUpdated
 * callback.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CaldaTia.Core.Pages.PageLikes;

public
interface IPageLikeSetter
{
    bool PageIsLiked(int pageId);
    Task LikePage(int pageId);
    Task UnLikePage(int pageId);
    void SetLikes(IEnumerable<int> likedPageIds);
    void Clear();
    Action DataUpdated { get; set; }
}
