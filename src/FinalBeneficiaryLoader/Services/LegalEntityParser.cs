/*
 * Groups spreadsheet rows into legal entities, each holding its final beneficiaries. Constructing
 * with rows parses them at once into LegalEntities. Each row's CompanyType text picks one of six
 * parse methods, and each of these looks up an entity of its class by the row's
 * EntityCompleteName, creates it from the row's entity columns if none is found, and then appends
 * one beneficiary built from the row's FB columns. Rows that repeat a name and type therefore fold
 * into one entity with several beneficiaries, and the entity fields come from the first such row.
 * Three types take person-style CompleteFinalBeneficiary records and three take
 * SimpleFinalBeneficiary records.
 */
using FinalBeneficiaryLoader.Models;
using FinalBeneficiaryLoader.Models.FinalBeneficiaries;
using FinalBeneficiaryLoader.Models.LegalEntities;
using System.Collections.Generic;
using System.Linq;

namespace FinalBeneficiaryLoader.Services
{
    public class LegalEntityParser
    {
        /// <summary>
        /// Entities in the order their first row appeared; also the lookup table the parse methods
        /// search by name.
        /// </summary>
        public List<BaseLegalEntity> LegalEntities { get; set; }
        /// <summary>
        /// The list must exist before parsing, because every parse method searches and appends to
        /// it.
        /// </summary>
        public LegalEntityParser(List<ExcelRow> rows)
        {
            LegalEntities = new List<BaseLegalEntity>();
            ParseLegalEntities(rows);
        }

        /// <summary>
        /// Leaves LegalEntities null until a caller assigns it.
        /// </summary>
        public LegalEntityParser()
        {

        }

        /// <summary>
        /// Rows are handled in file order, and that order sets which row supplies each entity's
        /// fields.
        /// </summary>
        private void ParseLegalEntities(List<ExcelRow> rows)
        {
            foreach (ExcelRow row in rows)
            {
                // Matching is exact and case-sensitive, so a label with different accents, spacing
                // or case matches no case and its row is skipped without notice.
                switch (row.CompanyType)
                {
                    case "Persona jurídica que no realiza operaciones en Panamá":
                        ParseNotCarryOutOperationsInPanamaLegalEntity(row);
                        break;
                    case "Persona jurídica que realiza operaciones en Panamá":
                        ParseCarryOutOperationsInPanamaLegalEntity(row);
                        break;
                    case "Persona jurídica listada en bolsas de valores":
                        ParseListedOnStockExchangeLegalEntity(row);
                        break;
                    case "Entidad Estatal o Multilateral":
                        ParseStateOrMultilateralLegalEntity(row);
                        break;
                    case "Persona jurídica propiedad de un estado":
                        ParseOwnedStateByLegalPersonLegalEntity(row);
                        break;
                    case "Persona jurídica operando en varias jurisdicciones incluyendo Panamá":
                        ParseMixedOperationsLegalEntity(row);
                        break;
                }
            }
        }

        private void ParseNotCarryOutOperationsInPanamaLegalEntity(ExcelRow row)
        {
            // Name match is exact; if an entity of another class already holds this name, the
            // as-cast gives null and a second entity with the same name is added.
            NotCarryOutOperationsInPanamaLegalEntity legalEntity = LegalEntities.FirstOrDefault(le => le.Name == row.EntityCompleteName) as NotCarryOutOperationsInPanamaLegalEntity;
            // if not in list, create new legal entity and add it to list of parsed legal entities
            if (legalEntity == null)
            {
                // Built only for the first row of this name; later rows for it add a beneficiary
                // and ignore their entity columns.
                legalEntity = new NotCarryOutOperationsInPanamaLegalEntity
                {
                    Name = row.EntityCompleteName,
                    FolioNumber = row.FolioNumber,
                    EnrollmentDate = row.EnrollmentDate,
                    Direction = row.Direction,
                    PrincipalActivity = row.PrincipalActivity,
                    Jurisdiction = row.Jurisdiction,
                    SocietyType = row.SocietyStype
                };
                LegalEntities.Add(legalEntity);
            }

            // Each row adds a beneficiary even when its data repeats an earlier row, so duplicate
            // rows give duplicate beneficiaries.
            CompleteFinalBeneficiary finalBeneficiary = new CompleteFinalBeneficiary
            {
                Name = row.NameFB,
                Cedula = row.CedulaFB,
                BirthDate = row.BirthDateFB,
                Nationality = row.NationalityFB,
                Direction = row.DirectionFB,
                StatusAcquireDate = row.StatusAcquiredDateFB,
            };

            legalEntity.FinalBeneficiaries.Add(finalBeneficiary);
        }

        /// <summary>
        /// Same lookup-or-create and append steps as the non-operating type, with the same entity
        /// columns and a person-style beneficiary.
        /// </summary>
        private void ParseCarryOutOperationsInPanamaLegalEntity(ExcelRow row)
        {
            CarryOutOperationsInPanamaLegalEntity legalEntity = LegalEntities.FirstOrDefault(le => le.Name == row.EntityCompleteName) as CarryOutOperationsInPanamaLegalEntity;
            if(legalEntity == null)
            {
                legalEntity = new CarryOutOperationsInPanamaLegalEntity()
                {
                    Name = row.EntityCompleteName,
                    FolioNumber = row.FolioNumber,
                    EnrollmentDate = row.EnrollmentDate,
                    Direction = row.Direction,
                    PrincipalActivity = row.PrincipalActivity,
                    Jurisdiction = row.Jurisdiction,
                    SocietyType = row.SocietyStype
                };
                LegalEntities.Add(legalEntity);
            }

            CompleteFinalBeneficiary finalBeneficiary = new CompleteFinalBeneficiary
            {
                Name = row.NameFB,
                Cedula = row.CedulaFB,
                BirthDate = row.BirthDateFB,
                Nationality = row.NationalityFB,
                Direction = row.DirectionFB,
                StatusAcquireDate = row.StatusAcquiredDateFB,
            };

            legalEntity.FinalBeneficiaries.Add(finalBeneficiary);
        }

        private void ParseListedOnStockExchangeLegalEntity(ExcelRow row)
        {
            // Listed companies take a simple beneficiary whose name comes from the NameFB column.
            ListedOnStockExchangeLegalEntity legalEntity = LegalEntities.FirstOrDefault(le => le.Name == row.EntityCompleteName) as ListedOnStockExchangeLegalEntity;
            if(legalEntity == null)
            {
                // The Jurisdiction column is stored as CountryOfConstitution here, and the stock
                // exchange fields come from the FB columns of the first row for this name;
                // EnrollmentDate, PrincipalActivity and SocietyType are not set.
                legalEntity = new ListedOnStockExchangeLegalEntity()
                {
                    Name = row.EntityCompleteName,
                    FolioNumber = row.FolioNumber,
                    Direction = row.Direction,
                    CountryOfConstitution = row.Jurisdiction,
                    StockExchangeWhereIsPublished = row.StockexchangenameFB,
                    StockExchangeJurisdictionWhereIsPublished = row.StockexchangejurisditionFB,
                };
                LegalEntities.Add(legalEntity);
            }
             
            // Simple beneficiaries store a country and a legal representative instead of cedula,
            // birth date and nationality.
            SimpleFinalBeneficiary finalBeneficiary = new SimpleFinalBeneficiary
            {
                EntityCompleteName = row.NameFB,
                Direction = row.DirectionFB,
                Country = row.CountryFB,
                LegalRepresentantCompleteName = row.LegalRepresentantCompleteNameFB,
            };

            legalEntity.FinalBeneficiaries.Add(finalBeneficiary);
        }

        private void ParseStateOrMultilateralLegalEntity(ExcelRow row)
        {
            // Entity fields taken are folio, direction, enrollment date, jurisdiction and
            // principal activity; SocietyType is not set.
            StateOrMultilateralLegalEntity legalEntity = LegalEntities.FirstOrDefault(le => le.Name == row.EntityCompleteName) as StateOrMultilateralLegalEntity;
            if(legalEntity == null)
            {
                legalEntity = new StateOrMultilateralLegalEntity()
                {
                    Name = row.EntityCompleteName,
                    FolioNumber = row.FolioNumber,
                    Direction = row.Direction,
                    EnrollmentDate = row.EnrollmentDate,
                    Jurisdiction = row.Jurisdiction,
                    PrincipalActivity = row.PrincipalActivity,
                };
                LegalEntities.Add(legalEntity);
            }

            SimpleFinalBeneficiary finalBeneficiary = new SimpleFinalBeneficiary
            {
                EntityCompleteName = row.NameFB,
                Direction = row.DirectionFB,
                Country = row.CountryFB,
                LegalRepresentantCompleteName = row.LegalRepresentantCompleteNameFB,
            };

            legalEntity.FinalBeneficiaries.Add(finalBeneficiary) ;
        }

        private void ParseOwnedStateByLegalPersonLegalEntity(ExcelRow row)
        {
            OwnedStateByLegalPersonLegalEntity legalEntity = LegalEntities.FirstOrDefault(le => le.Name == row.EntityCompleteName) as OwnedStateByLegalPersonLegalEntity;
            if(legalEntity == null)
            {
                // Only the name and the EnrollmentDate column, stored as ConstitutionDate, are
                // taken for this type.
                legalEntity = new OwnedStateByLegalPersonLegalEntity()
                {
                    Name = row.EntityCompleteName,
                    ConstitutionDate = row.EnrollmentDate,
                };
                LegalEntities.Add(legalEntity);
            }

            SimpleFinalBeneficiary finalBeneficiary = new SimpleFinalBeneficiary
            {
                EntityCompleteName = row.NameFB,
                Direction = row.DirectionFB,
                Country = row.CountryFB,
                LegalRepresentantCompleteName = row.LegalRepresentantCompleteNameFB,
            };

            legalEntity.FinalBeneficiaries.Add(finalBeneficiary);
        }

        private void ParseMixedOperationsLegalEntity(ExcelRow row)
        {
            // Same columns as the two operating-in-Panama types, each row also adding a
            // person-style beneficiary.
            MixedOperationsLegalEntity legalEntity = LegalEntities.FirstOrDefault(le => le.Name == row.EntityCompleteName) as MixedOperationsLegalEntity;
            if(legalEntity == null)
            {
                legalEntity = new MixedOperationsLegalEntity()
                {
                    Name = row.EntityCompleteName,
                    FolioNumber = row.FolioNumber,
                    EnrollmentDate = row.EnrollmentDate,
                    Direction = row.Direction,
                    PrincipalActivity = row.PrincipalActivity,
                    Jurisdiction = row.Jurisdiction,
                    SocietyType = row.SocietyStype
                };
                LegalEntities.Add(legalEntity);
            }

            CompleteFinalBeneficiary finalBeneficiary = new CompleteFinalBeneficiary
            {
                Name = row.NameFB,
                Cedula = row.CedulaFB,
                BirthDate = row.BirthDateFB,
                Nationality = row.NationalityFB,
                Direction = row.DirectionFB,
                StatusAcquireDate = row.StatusAcquiredDateFB,
            };

            legalEntity.FinalBeneficiaries.Add(finalBeneficiary);
        }
    }
}
