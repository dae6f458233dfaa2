/*
 * Looks up the integer id of one of six supported DTO types. HasId compares the generic type
 * argument against those exact types, so a subclass used as T is not accepted. GetId guards on
 * HasId, then switches on the object's runtime type to read the type-specific id property.
 */
using System;
using StudentEngage.Models.Dtos.Benefits;
using StudentEngage.Models.Dtos.Events;
using StudentEngage.Models.Dtos.Feed;
using StudentEngage.Models.Dtos.Messages;
using StudentEngage.Models.Dtos.ToDoItems;
using StudentEngage.Models.Property_Classes;

namespace CaldaTia.Core.ViewModels.Base
{
    public class DtoIdHelper
    {
        public static bool HasId<T>()
        {
            var type = typeof(T);

            return type == typeof(FeedPostDTO) ||
                   type == typeof(ApiEventPreviewDTO) ||
                   type == typeof(ApiBenefitPreviewDTO) ||
                   type == typeof(ApiMessageThreadDTO) ||
                   type == typeof(Notification) ||
                   type == typeof(ApiToDoItemPreviewDTO);
        }

        public static int? GetId<T>(T dto) where T : class
        {
            // The guard depends only on T, not on the value passed in, so it rejects unsupported
            // types even before the object is inspected.
            if (!HasId<T>())
                throw new ArgumentException($"Type {dto.GetType().Name} is not supported");
        
            // A null dto matches none of the type patterns and falls through to default, so GetId
            // returns null instead of an id.
            switch (dto)
            {
                case FeedPostDTO feedPost:
                    return feedPost.FeedPostId;
                case ApiEventPreviewDTO eventPost:
                    return eventPost.ID;
                case ApiToDoItemPreviewDTO todoPost:
                    return todoPost.ID;
                case ApiBenefitPreviewDTO benefitPost:
                    return benefitPost.ID;
                case ApiMessageThreadDTO message:
                    return message.ID;
                case Notification notification:
                    return notification.NotificationId;
                default:
                    return default(int?);
            }
        }
    }
}
