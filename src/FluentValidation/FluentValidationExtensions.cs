/*
 * Adds NotNullOrEmpty, which chains NotNull and NotEmpty on a string rule, each with a message
 * naming the property.
 */
using FluentValidation;

namespace FluentValidation
{
    public static class FluentValidationExtensions
    {
        public static IRuleBuilder<T, string> NotNullOrEmpty<T>(this IRuleBuilderInitial<T, string> builder, string propertyName)
        => builder.NotNull().WithMessage($"The {propertyName} is null").NotEmpty().WithMessage($"The {propertyName} is empty");
    }
}
