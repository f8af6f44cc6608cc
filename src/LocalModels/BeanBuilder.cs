/*
 * Builders create a LocalBean through createBean and report a filename through GetFilename.
 */
using UnityEngine;
namespace LocalModels{
	public interface BeanBuilder{
		LocalBean createBean();
		string GetFilename();
	}
}
