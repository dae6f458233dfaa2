/*
 * Holds a read-only display copy of one basic benefit: id, name, description and image URL, each
 * taken from the given model once in the constructor.
 */
using Newtonsoft.Json;
using StudentEngage.Models.Property_Classes;
using CaldaTia.Core.ViewModels.Base;

namespace CaldaTia.Core.ViewModels.Dto.Explore
{
    public class BasicBenefitDtoViewModel : MappedViewModel<BasicBenefitDtoViewModel, BasicBenefit>
    {
        public int BenefitId { get; }

        public string Name { get; }

        public string Description { get; }

        public string ImageUrl { get; }

        public BasicBenefitDtoViewModel(BasicBenefit b)
        {
            this.BenefitId = b.BenefitId;
            this.Name = b.Name;
            this.Description = b.Description;
            this.ImageUrl = b.ImageUrl;
        }
    }
}
