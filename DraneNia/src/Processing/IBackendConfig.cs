/*
 * Declares a backend configuration that can copy itself and report whether it has filters.
 */
namespace DraneNia.Processing
{
  public interface IBackendConfig
  {      
    IBackendConfig Copy();
    bool HasFilters { get; }
	}
}
