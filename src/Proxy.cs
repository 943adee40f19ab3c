/*
 * Wraps the recorder web API: each method creates a WebApiClient on the inherited endpoint and
 * builds a relative path starting with DossierName. The reads return lists or single records for a
 * user's cofs, a cof's articles and its blf suites; one call deletes a blf item and one patches a
 * cof with a new suite line. Instance resolves IProxy from Ioc.Default and casts it, so it only
 * works after MauiProgram has filled that container with this type.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.DependencyInjection;
using SOLRELIO.SOLRELIOFac.Mobile.Common;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Models;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Web;
using SOLRELIO.Sys;
using RentaRio.Dtos;
using RentaRio.Models;
using MapsterMapper;

namespace RentaRio;

/// <summary>
/// The primary constructor forwards its dependencies to ProxyBase together with the fixed string
/// recorder.
/// </summary>
public class Proxy(AppSettings appSettings, IMyAppContext appContext, IMapper mapper)
    : ProxyBase(appSettings, appContext, mapper, "recorder")
{
    /// <summary>
    /// Retourner l'instance de mon proxy, utiliser Microsoft's dependency injection.
    /// </summary>
    public new static Proxy Instance => (Proxy)Ioc.Default.GetRequiredService<IProxy>();
    /// <summary>
    /// The user id goes into the path itself as userid={id}, not as a query string.
    /// </summary>
    public Task<IList<CofListItem>> GetCofsAsync(Guid userId)
    {
        var client = new WebApiClient(EndPointUrl);
        var relativePath = $"{DossierName}/recorder/cofs/userid={userId}";
        return client.GetAsync<IList<CofListItem>>(relativePath);
    }
    
    public Task<CofInfo> GetCofAsync(Guid id)
    {
        var client = new WebApiClient(EndPointUrl);
        var relativePath = $"{DossierName}/recorder/cofs/{id}";
        return client.GetAsync<CofInfo>(relativePath);
    }
    
    public Task<IList<BlfItemListItem>> GetAllArticlesInBlfsSuitesAsync(Guid idCof)
    {
        var client = new WebApiClient(EndPointUrl);
        var relativePath = $"{DossierName}/recorder/cofs/{idCof}/blfs-suites/articles";
        return client.GetAsync<IList<BlfItemListItem>>(relativePath);
    }
    public Task<IList<CofItemListItem>> GetAllCofItemsAsync(Guid idCof)
    {
        var client = new WebApiClient(EndPointUrl);
        var relativePath = $"{DossierName}/recorder/cofs/{idCof}/articles";
        return client.GetAsync<IList<CofItemListItem>>(relativePath);
    }
    
    public Task<IList<CofItemListItem>> SearchCofItemsAsync(Guid idCof, string search)
    {
        var client = new WebApiClient(EndPointUrl);
        // Guid ids elsewhere format as hex digits and hyphens, but free search text goes through
        // QueryBuilder.UrlEncode before it becomes part of the path.
        var relativePath = $"{DossierName}/recorder/cofs/{idCof}/articles/search={QueryBuilder.UrlEncode(search)}";
        return client.GetAsync<IList<CofItemListItem>>(relativePath);
    }
    
    public Task<CofItemInfoDto> GetCofItemAsync(Guid idCofItem)
    {
        var client = new WebApiClient(EndPointUrl);
        var relativePath = $"{DossierName}/recorder/cofs/items/{idCofItem}";
        return client.GetAsync<CofItemInfoDto>(relativePath);
    }
    
    public Task<bool> DeleteBlfItem(Guid id)
    {
        var client = new WebApiClient(EndPointUrl);
        var relativePath = $"{DossierName}/recorder/blfs/items/{id}";
        return client.DeleteAsync<bool>(relativePath);
    }

    /// <summary>
    /// The checks run in order, each throwing ApplicationException with a resource message: empty
    /// numLivFou, then a missing artRefVentilLot or RefArticle, then qu of zero or less. For
    /// example, qu = 0m fails the third check and no request is sent.
    /// </summary>
    public Task SuiteCofArticleAsync(Guid idCof,  string numLivFou, IArtRefVentilLot artRefVentilLot, decimal qu)
    {
        if (string.IsNullOrEmpty(numLivFou))
        {
            throw new ApplicationException(Properties.Resources.ErrNumLivFouRequired);
        }

        if (artRefVentilLot == null || string.IsNullOrEmpty(artRefVentilLot.RefArticle))
        {
            throw new ApplicationException(Properties.Resources.ErrArticleRequired);
        }
        if (qu <= 0m)
        {
            throw new ApplicationException(Properties.Resources.ErrInvalidQu);
        }

        // Every text field is uppercased before sending, so a RefArticle typed as ab12 goes out as
        // AB12; Qu is sent unchanged.
        var bodyObject = new
                {
                    NumLivFou = numLivFou.GetValueOrEmpty(),
                    RefArticle = artRefVentilLot.RefArticle.GetValueOrEmpty().ToUpper(),
                    CodeVentil1 = artRefVentilLot.CodeVentil1.GetValueOrEmpty().ToUpper(),
                    CodeVentil2 = artRefVentilLot.CodeVentil2.GetValueOrEmpty().ToUpper(),
                    CodeVentil3 = artRefVentilLot.CodeVentil3.GetValueOrEmpty().ToUpper(),
                    NumSerie = artRefVentilLot.NumSerie.GetValueOrEmpty().ToUpper(),
                    NumLot = artRefVentilLot.NumLot.GetValueOrEmpty().ToUpper(),
                    Qu = qu
                };
        var client = new WebApiClient(EndPointUrl);
        var relativePath = $"{DossierName}/recorder/cofs/{idCof}/blf-suite";
        // The call is PatchAsync<string>, but the method returns it as a plain Task, so callers
        // can await completion and get no response text.
        return client.PatchAsync<string>(relativePath, bodyObject);
   }
}
