/*
 * Sends parsed legal entities and their final beneficiaries to an HTTP API, and builds
 * beneficiary/entity name pairs for display. GetFinalBeneficiaries is the shared step: it reads
 * the beneficiary list from whichever concrete entity class the LegalEntityType tag selects, and
 * the table builder and both posting methods go through it. CreateLegalEntity posts an entity
 * together with all its beneficiaries and returns the response body as the entity id.
 * AddFinalBeneficiaries posts each beneficiary on its own against an entity id passed in, such as
 * the one CreateLegalEntity returns. Each call builds its own HttpClient carrying the bearer token
 * given at construction, and every request blocks on .Result.
 */
using FinalBeneficiaryLoader.Models;
using FinalBeneficiaryLoader.Models.FinalBeneficiaries;
using FinalBeneficiaryLoader.Models.LegalEntities;
using IdentityModel.Client;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;

namespace FinalBeneficiaryLoader.Services
{
    public class FinalBeneficiaryService
    {
        /// <summary>
        /// Base address read once from application settings; beneficiary posts append
        /// "/final-beneficiary" to it.
        /// </summary>
        private readonly string _apiUrl;
        private readonly string _accessToken;
        /// <summary>
        /// Produces camelCase property names and indented JSON, so a property FolioNumber is sent
        /// as "folioNumber".
        /// </summary>
        private readonly JsonSerializerSettings jsonSerializerSettings;

        public FinalBeneficiaryService(string accessToken)
        {
            _apiUrl = Properties.Settings.Default.ApiUrl;
            _accessToken = accessToken;
            jsonSerializerSettings = new JsonSerializerSettings
            {
                ContractResolver = new Newtonsoft.Json.Serialization.DefaultContractResolver()
                {
                    NamingStrategy = new Newtonsoft.Json.Serialization.CamelCaseNamingStrategy(),
                },
                Formatting = Newtonsoft.Json.Formatting.Indented
            };
        }

        /// <summary>
        /// Each call returns a new client whose Authorization header carries the stored token as a
        /// Bearer credential.
        /// </summary>
        private HttpClient GetClient()
        {
            HttpClient client = new HttpClient();
            client.SetBearerToken(_accessToken);
            return client;
        }

        /// <summary>
        /// Copies the beneficiary references from the entity's own list into a new list, so callers
        /// can change the returned list without touching the entity's list.
        /// </summary>
        public List<BaseFinalBeneficiary> GetFinalBeneficiaries(BaseLegalEntity legalEntity)
        {
            List<BaseFinalBeneficiary> finalBeneficiaries = new List<BaseFinalBeneficiary>();
            // The tag chooses the cast; the entity object must really be of the matching class,
            // because the as-cast yields null on a mismatch and AddRange then fails.
            switch (legalEntity.LegalEntityType)
            {
                case LegalEntityType.NotCarryOutOperationsInPanamaLegalEntity:
                    finalBeneficiaries.AddRange((legalEntity as NotCarryOutOperationsInPanamaLegalEntity).FinalBeneficiaries);
                    break;
                case LegalEntityType.CarryOutOperationsInPanamaLegalEntity:
                    finalBeneficiaries.AddRange((legalEntity as CarryOutOperationsInPanamaLegalEntity).FinalBeneficiaries);
                    break;
                case LegalEntityType.PublicListedLegalEntity:
                    finalBeneficiaries.AddRange((legalEntity as ListedOnStockExchangeLegalEntity).FinalBeneficiaries);
                    break;
                case LegalEntityType.MultilateralLegalEntity:
                    finalBeneficiaries.AddRange((legalEntity as StateOrMultilateralLegalEntity).FinalBeneficiaries);
                    break;
                case LegalEntityType.StateOwnedLegalEntity:
                    finalBeneficiaries.AddRange((legalEntity as OwnedStateByLegalPersonLegalEntity).FinalBeneficiaries);
                    break;
                case LegalEntityType.MixedOperationsLegalEntity:
                    finalBeneficiaries.AddRange((legalEntity as MixedOperationsLegalEntity).FinalBeneficiaries);
                    break;
            }
            // An entity whose tag matches none of the six cases gives an empty list, not an error.
            return finalBeneficiaries;
        }

        /// <summary>
        /// Turns each beneficiary into a name pair without calling the API; for an entity named
        /// "Acme" with two beneficiaries the result holds two rows, both with LegalEntityName
        /// "Acme".
        /// </summary>
        public List<InsertedBeneficiary> GetFinalBeneficiariesToTable(BaseLegalEntity legalEntity)
        {
            List<InsertedBeneficiary> insertedBeneficiaries = new List<InsertedBeneficiary>();
            List<BaseFinalBeneficiary> finalBeneficiaries = GetFinalBeneficiaries(legalEntity);
            foreach (BaseFinalBeneficiary finalBeneficiary in finalBeneficiaries)
            {
                // Complete beneficiaries keep the person's name in Name, and any other type is
                // treated as a simple beneficiary whose name is in EntityCompleteName.
                string fbName = finalBeneficiary.FinalBeneficiaryType == FinalBeneficiaryType.CompleteFinalBeneficiary
                    ? (finalBeneficiary as CompleteFinalBeneficiary).Name
                    : (finalBeneficiary as SimpleFinalBeneficiary).EntityCompleteName;
                insertedBeneficiaries.Add(new InsertedBeneficiary
                {
                    Name = fbName,
                    LegalEntityName = legalEntity.Name
                });
            }

            return insertedBeneficiaries;
        }

        public CreateLegalEntityResponse CreateLegalEntity(BaseLegalEntity legalEntity)
        {
            HttpClient client = GetClient();

            // One request carries the entity and all its beneficiaries, gathered through the same
            // tag switch.
            var request = new CreateLegalEntityRequest
            {
                LegalEntity = legalEntity,
                FinalBeneficiaries = GetFinalBeneficiaries(legalEntity)
            };

            var jsonContent = JsonConvert.SerializeObject(request, jsonSerializerSettings);
            StringContent stringContent = new StringContent(jsonContent, Encoding.UTF8, "application/json");
            // .Result blocks the calling thread until the POST finishes.
            HttpResponseMessage response = client.PostAsync(_apiUrl, stringContent).Result;

            // The body is read before the status check so it can be returned in either the success
            // or the BadRequest case.
            string responseContent = response.Content.ReadAsStringAsync().Result;

            if (!response.IsSuccessStatusCode)
            {
                // On 400 the server's body, not an id, is placed in LegalEntityId, so callers must
                // check Success before treating that field as an id.
                if(response.StatusCode == HttpStatusCode.BadRequest)
                {
                    return new CreateLegalEntityResponse
                    {
                        Success = false,
                        LegalEntityId = responseContent
                    };
                }
                // Any other failure status ends the call with an exception that carries no message
                // or body.
                throw new Exception();
            }

            // On success the raw body text is taken as the new entity's id.
            return new CreateLegalEntityResponse
            {
                Success = true,
                LegalEntityId = responseContent
            };
        }

        /// <summary>
        /// Sends one POST per beneficiary, so a failure on one does not stop the rest.
        /// </summary>
        public CreateFinalBeneficiaryResponse AddFinalBeneficiaries(BaseLegalEntity legalEntity, string legalEntityId)
        {
            CreateFinalBeneficiaryResponse resp = new CreateFinalBeneficiaryResponse();
            HttpClient client = GetClient();
            List<BaseFinalBeneficiary> finalBeneficiaries = GetFinalBeneficiaries(legalEntity);

            foreach (BaseFinalBeneficiary finalBeneficiary in finalBeneficiaries)
            {
                var request = new CreateFinalBeneficiaryRequest
                {
                    LegalEntityId = legalEntityId,
                    FinalBeneficiary = finalBeneficiary
                };

                // Built inline with the same camelCase, indented settings as the shared field.
                var jsonContent = JsonConvert.SerializeObject(request, new JsonSerializerSettings()
                {
                    ContractResolver = new Newtonsoft.Json.Serialization.DefaultContractResolver()
                    {
                        NamingStrategy = new Newtonsoft.Json.Serialization.CamelCaseNamingStrategy(),
                    },
                    Formatting = Newtonsoft.Json.Formatting.Indented
                });
                StringContent stringContent = new StringContent(jsonContent, Encoding.UTF8, "application/json");

                HttpResponseMessage response = client.PostAsync($"{_apiUrl}/final-beneficiary", stringContent).Result;
                if (response.IsSuccessStatusCode)
                {
                    // Success and Errors are set to 1 rather than incremented, so with three posts
                    // of which two succeed the result shows Success = 1 and Errors = 1, while
                    // InsertedBeneficiary holds the two names.
                    resp.Success = 1;
                    string fbName = finalBeneficiary.FinalBeneficiaryType == FinalBeneficiaryType.CompleteFinalBeneficiary
                        ? (finalBeneficiary as CompleteFinalBeneficiary).Name
                        : (finalBeneficiary as SimpleFinalBeneficiary).EntityCompleteName;
                    resp.InsertedBeneficiary.Add(new InsertedBeneficiary()
                    {
                        Name = fbName,
                        LegalEntityName = legalEntity.Name
                    });
                }
                else
                {
                    resp.Errors = 1;
                }
            }
            return resp;
        }

        /// <summary>
        /// Appends the entity to the caller's list only when its tag matches one of the six cases;
        /// an unknown tag leaves the list unchanged.
        /// </summary>
        public void AddLegalEntityOkWithType(BaseLegalEntity legalEntity, List<BaseLegalEntity> result)
        {
            switch (legalEntity.LegalEntityType)
            {
                case LegalEntityType.NotCarryOutOperationsInPanamaLegalEntity:
                    result.Add(legalEntity as NotCarryOutOperationsInPanamaLegalEntity);
                    break;
                case LegalEntityType.CarryOutOperationsInPanamaLegalEntity:
                    result.Add(legalEntity as CarryOutOperationsInPanamaLegalEntity);
                    break;
                case LegalEntityType.PublicListedLegalEntity:
                    result.Add(legalEntity as ListedOnStockExchangeLegalEntity);
                    break;
                case LegalEntityType.MultilateralLegalEntity:
                    result.Add(legalEntity as StateOrMultilateralLegalEntity);
                    break;
                case LegalEntityType.StateOwnedLegalEntity:
                    result.Add(legalEntity as OwnedStateByLegalPersonLegalEntity);
                    break;
                case LegalEntityType.MixedOperationsLegalEntity:
                    result.Add(legalEntity as MixedOperationsLegalEntity);
                    break;
            }
        }
    }
}
