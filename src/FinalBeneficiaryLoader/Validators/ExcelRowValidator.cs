/*
 * Requires each spreadsheet row to have a non-empty entity name and a non-null company type, using
 * FluentValidation rules.
 */
using FluentValidation;
using FinalBeneficiaryLoader.Models;
namespace FinalBeneficiaryLoader.Validators
{
    public class ExcelRowValidator:AbstractValidator<ExcelRow>
    {
        public ExcelRowValidator()
        {
            RuleFor(r => r.EntityCompleteName).NotEmpty();
            RuleFor(r => r.CompanyType).NotNull().WithMessage("The LegalEntityType is null");
        }
    }
}
