#include "[!output SAFE_ITEM_NAME].h"

namespace [!output SAFE_NAMESPACE_NAME]
{
	[!output SAFE_ITEM_NAME]::[!output SAFE_ITEM_NAME]()
	{
	}
}
