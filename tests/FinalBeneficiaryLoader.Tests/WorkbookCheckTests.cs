/*
 * Checks how LegalEntityParser turns workbook rows into the six legal entity kinds and what the
 * FluentValidation validators report. The theory runs once per Kinds row. A fully filled row must
 * parse to the expected class and code and pass both its kind's validator and
 * BaseLegalEntityValidator. The same row with a blank name and one blanked column must yield
 * exactly two messages, the kind's first. The facts cover grouping rows by entity, dropping
 * unknown company types, null versus blank messages, and the beneficiary and row validators.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BusinessInformationProcedures.Api.Application.Validators;
using BusinessInformationProcedures.Api.Application.Validators.FinalBeneficiaries;
using BusinessInformationProcedures.Api.Application.Validators.LegalEntities;
using FinalBeneficiaryLoader.Models;
using FinalBeneficiaryLoader.Models.FinalBeneficiaries;
using FinalBeneficiaryLoader.Models.LegalEntities;
using FinalBeneficiaryLoader.Services;
using FinalBeneficiaryLoader.Validators;
using FluentValidation;
using Xunit;

namespace FinalBeneficiaryLoader.Tests
{
    public class WorkbookCheckTests
    {
        /// <summary>
        /// Each entry holds the CompanyTypes index, the expected class and code, that kind's
        /// validator, the ExcelRow column to blank, and its message. Entry 4 blanks EnrollmentDate
        /// but expects a ConstitutionDate message, so that kind reads its ConstitutionDate from
        /// EnrollmentDate. Likewise entry 2 reads StockExchangeWhereIsPublished from
        /// StockexchangenameFB.
        /// </summary>
        public static IEnumerable<object[]> Kinds => new[]
        {
            new object[] { 0, typeof(NotCarryOutOperationsInPanamaLegalEntity), LegalEntityType.NotCarryOutOperationsInPanamaLegalEntity, new NotCarryOutOperationsInPanamaLegalEntityValidator(), nameof(ExcelRow.PrincipalActivity), "The PrincipalActivity is empty" },
            new object[] { 1, typeof(CarryOutOperationsInPanamaLegalEntity), LegalEntityType.CarryOutOperationsInPanamaLegalEntity, new CarryOutOperationsInPanamaLegalEntityValidator(), nameof(ExcelRow.FolioNumber), "The FolioNumber is empty" },
            new object[] { 2, typeof(ListedOnStockExchangeLegalEntity), LegalEntityType.PublicListedLegalEntity, new ListedOnStockExchangeLegalEntityValidator(), nameof(ExcelRow.StockexchangenameFB), "The StockExchangeWhereIsPublished is empty" },
            new object[] { 3, typeof(StateOrMultilateralLegalEntity), LegalEntityType.MultilateralLegalEntity, new StateOrMultilateralLegalEntityValidator(), nameof(ExcelRow.EnrollmentDate), "The EnrollmentDate is empty" },
            new object[] { 4, typeof(OwnedStateByLegalPersonLegalEntity), LegalEntityType.StateOwnedLegalEntity, new OwnedStateByLegalPersonLegalEntityValidator(), nameof(ExcelRow.EnrollmentDate), "The ConstitutionDate is empty" },
            new object[] { 5, typeof(MixedOperationsLegalEntity), LegalEntityType.MixedOperationsLegalEntity, new MixedOperationsLegalEntityValidator(), nameof(ExcelRow.Jurisdiction), "The Jurisdiction is empty" }
        };

        // What MainWindow.validateRowExcel does with each row: parse it alone, then run the validator
        // of its kind and BaseLegalEntityValidator.
        static List<string> Check(IValidator validator, BaseLegalEntity legalEntity) =>
            validator.Validate(new ValidationContext<object>(legalEntity)).Errors
                .Concat(new BaseLegalEntityValidator().Validate(legalEntity).Errors)
                .Select(e => e.ErrorMessage).ToList();

        /// <summary>
        /// The kind validator arrives untyped, so Check wraps the entity in a
        /// ValidationContext&lt;object&gt;. The kind's errors come before the base errors, which is
        /// the order asserted for missing.
        /// </summary>
        [Theory]
        [MemberData(nameof(Kinds))]
        public void EachCompanyTypeBecomesItsKindAndItsValidatorNeedsItsFields(int kind, Type entityClass, int legalEntityType, IValidator validator, string blankColumn, string message)
        {
            var complete = new LegalEntityParser(new List<ExcelRow> { Workbook.Row(Workbook.CompanyTypes[kind]) }).LegalEntities.Single();
            Assert.IsType(entityClass, complete);
            Assert.Equal(legalEntityType, complete.LegalEntityType);
            Assert.Empty(Check(validator, complete));

            var row = Workbook.Row(Workbook.CompanyTypes[kind], entity: "");
            // Reflection sets the named column to "", which is blank but not null. Only the "is
            // empty" message is therefore expected, not the null one.
            typeof(ExcelRow).GetProperty(blankColumn).SetValue(row, "");
            var missing = new LegalEntityParser(new List<ExcelRow> { row }).LegalEntities.Single();
            // Exactly two messages are expected, so the kind validators don't check Name and no
            // other field of the row is blank.
            Assert.Equal(new[] { message, "The Name is empty" }, Check(validator, missing));
        }

        [Fact]
        public void RowsOfOneEntityShareItAndUnknownCompanyTypesAreDropped()
        {
            // A Beta row of an unknown type and a Gamma row sit between the two Alfa rows. The
            // parser still merges the Alfa rows into one entity and keeps entities in first-seen
            // order.
            var legalEntities = new LegalEntityParser(new List<ExcelRow>
            {
                Workbook.Row(Workbook.CompanyTypes[1], "Alfa", "Ana"),
                Workbook.Row("Sociedad desconocida", "Beta", "Beto"),
                Workbook.Row(Workbook.CompanyTypes[3], "Gamma", "Fondo"),
                Workbook.Row(Workbook.CompanyTypes[1], "Alfa", "Luis")
            }).LegalEntities;

            // Beta is dropped because its type text matches no CompanyTypes entry.
            Assert.Equal(new[] { "Alfa", "Gamma" }, legalEntities.Select(le => le.Name));
            var alfa = (CarryOutOperationsInPanamaLegalEntity)legalEntities[0];
            Assert.Equal(new[] { "Ana", "Luis" }, alfa.FinalBeneficiaries.Select(fb => fb.Name));
            // Beneficiary columns map to fields, for example CedulaFB to Cedula.
            Assert.Equal("8-123-456", alfa.FinalBeneficiaries[1].Cedula);
            var gamma = (StateOrMultilateralLegalEntity)legalEntities[1];
            // Kind 3's beneficiary is a simple one: NameFB goes to EntityCompleteName and
            // LegalRepresentantCompleteNameFB to LegalRepresentantCompleteName.
            Assert.Equal("Fondo", gamma.FinalBeneficiaries.Single().EntityCompleteName);
            Assert.Equal("Ana Pérez", gamma.FinalBeneficiaries.Single().LegalRepresentantCompleteName);
        }

        [Fact]
        public void NotNullOrEmptyTellsANullFromABlankValue()
        {
            var validator = new BaseLegalEntityValidator();
            // A null Name fails both checks, null and then empty. A whitespace-only Name fails
            // only the empty check, so whitespace counts as blank.
            Assert.Equal(new[] { "The Name is null", "The Name is empty" },
                validator.Validate(new OwnedStateByLegalPersonLegalEntity { ConstitutionDate = "2020-01-31" }).Errors.Select(e => e.ErrorMessage));
            Assert.Equal(new[] { "The Name is empty" },
                validator.Validate(new OwnedStateByLegalPersonLegalEntity { Name = "  " }).Errors.Select(e => e.ErrorMessage));
        }

        [Fact]
        public void ValidatorsThatTheProgramDoesNotCallStillCheckTheirFields()
        {
            // Each beneficiary validator passes a filled object. A null field then gives both the
            // null and empty messages, while "" gives only the empty one.
            var person = new CompleteFinalBeneficiary { Name = "Ana", Cedula = "8-1-2", BirthDate = "1980-05-01", Nationality = "Panameña", Direction = "Calle 1" };
            Assert.True(new CompleteFinalBeneficiaryValidator().Validate(person).IsValid);
            person.Nationality = null;
            Assert.Equal(new[] { "The Nationality is null", "The Nationality is empty" },
                new CompleteFinalBeneficiaryValidator().Validate(person).Errors.Select(e => e.ErrorMessage));

            var company = new SimpleFinalBeneficiary { EntityCompleteName = "Fondo", Direction = "Calle 1", Country = "Panamá", LegalRepresentantCompleteName = "Ana Pérez" };
            Assert.True(new SimpleFinalBeneficiaryValidator().Validate(company).IsValid);
            company.Country = "";
            Assert.Equal(new[] { "The Country is empty" },
                new SimpleFinalBeneficiaryValidator().Validate(company).Errors.Select(e => e.ErrorMessage));

            // FinalBeneficiaryValidator accepts this company even though its Country is now blank,
            // so it does not apply the simple beneficiary's Country rule.
            Assert.True(new FinalBeneficiaryValidator().Validate(company).IsValid);

            Assert.True(new ExcelRowValidator().Validate(Workbook.Row(Workbook.CompanyTypes[0])).IsValid);
            // A row whose only set field is a blank EntityCompleteName fails on just
            // EntityCompleteName and CompanyType, in that order. Every other null column passes.
            var errors = new ExcelRowValidator().Validate(new ExcelRow { EntityCompleteName = "" }).Errors;
            Assert.Equal(new[] { nameof(ExcelRow.EntityCompleteName), nameof(ExcelRow.CompanyType) }, errors.Select(e => e.PropertyName));
            // The CompanyType error's message names LegalEntityType. A null CompanyType gives a
            // single error, not the null-and-empty pair.
            Assert.Equal("The LegalEntityType is null", errors[1].ErrorMessage);
        }
    }
}
