using System;
using System.Web.Services.Protocols;

namespace VeltaRio.Common.ASIUpdateService
{
	/// <summary>
	/// Client proxy of the update web service whose data class is ASIProduct; My.WebServices.Service
	/// creates it. Its address and web methods are not in the repository and nothing calls them,
	/// so it has only the constructor.
	/// </summary>
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public partial class Service : SoapHttpClientProtocol {

		public Service() {
		}
	}
}
