#pragma once

using namespace System;
using namespace DevExpress::XtraReports::UI;

namespace [!output SAFE_NAMESPACE_NAME]
{
	public __gc class [!output SAFE_ITEM_NAME] : public DevExpress::XtraReports::UI::XtraReport
	{
	public:
		[!output SAFE_ITEM_NAME]();
	};
}
