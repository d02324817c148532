// Stand-in for Steamworks.NET's SteamUGC (Workshop): items are folders under Application.persistentDataPath/workshop/<id>, installed and subscribed locally.
using System;
using System.Collections.Generic;
using System.IO;

namespace Steamworks
{
	public static partial class SteamUGC
	{
		/// <summary>
		/// Steam publishes the title, description, language, tags, preview, videos and change note
		/// with the upload; here they are only kept on the update, and nothing writes them
		/// anywhere.
		/// </summary>
		private class ItemUpdate
		{
			public AppId_t appId;
			public PublishedFileId_t item;
			public string title;
			public string description;
			public string language;
			public List<string> tags;
			public string contentFolder;
			public string previewFile;
			public List<string> previewVideos = new List<string>();
			public string changeNote;
			public bool submitted;
			public ulong bytesTotal;
		}

		private static Dictionary<ulong, ItemUpdate> updates = new Dictionary<ulong, ItemUpdate>();
		private static ulong lastUpdateHandle;

		static SteamUGC()
		{
			UnityEngine.EngineHost.resetting += Clear;
		}

		internal static void Clear()
		{
			updates.Clear();
		}

		private static string WorkshopFolder()
		{
			return Path.Combine(UnityEngine.Application.persistentDataPath, "workshop");
		}

		private static string ItemFolder(PublishedFileId_t item)
		{
			return Path.Combine(WorkshopFolder(), item.m_PublishedFileId.ToString());
		}

		// Every item folder present locally, by ID.
		private static List<PublishedFileId_t> LocalItems()
		{
			List<PublishedFileId_t> items = new List<PublishedFileId_t>();
			if (Directory.Exists(WorkshopFolder()))
			{
				foreach (string folder in Directory.GetDirectories(WorkshopFolder()))
				{
					ulong id;
					if (ulong.TryParse(Path.GetFileName(folder), out id))
					{
						items.Add(new PublishedFileId_t(id));
					}
				}
			}
			items.Sort((a, b) => a.m_PublishedFileId.CompareTo(b.m_PublishedFileId));
			return items;
		}

		// Makes the item's (empty) folder with the next free ID; answers CreateItemResult_t through the call result.
		public static SteamAPICall_t CreateItem(AppId_t nConsumerAppId, EWorkshopFileType eFileType)
		{
			SteamAPICall_t call = CallbackDispatcher.NewCall();
			CreateItemResult_t result = new CreateItemResult_t();
			// Unlike Steam, whose servers assign the ID, the ID here is one past the largest local
			// folder ID: folders 3 and 7 give 8, and no folders give 1. The app ID and file type
			// are ignored, and the legal-agreement flag is always false.
			ulong next = 1;
			foreach (PublishedFileId_t existing in LocalItems())
			{
				next = Math.Max(next, existing.m_PublishedFileId + 1);
			}
			PublishedFileId_t item = new PublishedFileId_t(next);
			try
			{
				Directory.CreateDirectory(ItemFolder(item));
				result.m_eResult = EResult.k_EResultOK;
				result.m_nPublishedFileId = item;
			}
			catch (Exception)
			{
				result.m_eResult = EResult.k_EResultFail;
				result.m_nPublishedFileId = PublishedFileId_t.Invalid;
			}
			result.m_bUserNeedsToAcceptWorkshopLegalAgreement = false;
			CallbackDispatcher.Post(result, call, false);
			return call;
		}

		public static UGCUpdateHandle_t StartItemUpdate(AppId_t nConsumerAppId, PublishedFileId_t nPublishedFileID)
		{
			lastUpdateHandle++;
			ItemUpdate update = new ItemUpdate();
			update.appId = nConsumerAppId;
			update.item = nPublishedFileID;
			updates[lastUpdateHandle] = update;
			return new UGCUpdateHandle_t(lastUpdateHandle);
		}

		// The update a Set*/Add* call may still change: started and not yet submitted.
		private static ItemUpdate Open(UGCUpdateHandle_t handle)
		{
			ItemUpdate update;
			if (updates.TryGetValue(handle.m_UGCUpdateHandle, out update) && !update.submitted)
			{
				return update;
			}
			return null;
		}

		public static bool SetItemTitle(UGCUpdateHandle_t handle, string pchTitle)
		{
			ItemUpdate update = Open(handle);
			if (update == null)
			{
				return false;
			}
			update.title = pchTitle;
			return true;
		}

		public static bool SetItemDescription(UGCUpdateHandle_t handle, string pchDescription)
		{
			ItemUpdate update = Open(handle);
			if (update == null)
			{
				return false;
			}
			update.description = pchDescription;
			return true;
		}

		public static bool SetItemUpdateLanguage(UGCUpdateHandle_t handle, string pchLanguage)
		{
			ItemUpdate update = Open(handle);
			if (update == null)
			{
				return false;
			}
			update.language = pchLanguage;
			return true;
		}

		public static bool SetItemTags(UGCUpdateHandle_t updateHandle, IList<string> pTags)
		{
			ItemUpdate update = Open(updateHandle);
			if (update == null)
			{
				return false;
			}
			update.tags = new List<string>(pTags);
			return true;
		}

		public static bool SetItemContent(UGCUpdateHandle_t handle, string pszContentFolder)
		{
			ItemUpdate update = Open(handle);
			if (update == null)
			{
				return false;
			}
			update.contentFolder = pszContentFolder;
			return true;
		}

		public static bool SetItemPreview(UGCUpdateHandle_t handle, string pszPreviewFile)
		{
			ItemUpdate update = Open(handle);
			if (update == null)
			{
				return false;
			}
			update.previewFile = pszPreviewFile;
			return true;
		}

		public static bool AddItemPreviewVideo(UGCUpdateHandle_t handle, string pszVideoID)
		{
			ItemUpdate update = Open(handle);
			if (update == null)
			{
				return false;
			}
			update.previewVideos.Add(pszVideoID);
			return true;
		}

		// Puts the content folder's files in the item's folder at once (replacing what was there) and answers
		// SubmitItemUpdateResult_t through the call result, then ItemInstalled_t for the updated local copy.
		public static SteamAPICall_t SubmitItemUpdate(UGCUpdateHandle_t handle, string pchChangeNote)
		{
			SteamAPICall_t call = CallbackDispatcher.NewCall();
			SubmitItemUpdateResult_t result = new SubmitItemUpdateResult_t();
			ItemUpdate update = Open(handle);
			if (update == null)
			{
				result.m_eResult = EResult.k_EResultFail;
				CallbackDispatcher.Post(result, call, false);
				return call;
			}
			update.changeNote = pchChangeNote;
			update.submitted = true;
			string itemFolder = ItemFolder(update.item);
			if (!Directory.Exists(itemFolder) || (update.contentFolder != null && !Directory.Exists(update.contentFolder)))
			{
				result.m_eResult = EResult.k_EResultFileNotFound;
			}
			else
			{
				try
				{
					if (update.contentFolder != null)
					{
						Directory.Delete(itemFolder, true);
						update.bytesTotal = CopyFolder(update.contentFolder, itemFolder);
					}
					result.m_eResult = EResult.k_EResultOK;
				}
				catch (Exception)
				{
					result.m_eResult = EResult.k_EResultFail;
				}
			}
			ulong handleNumber = handle.m_UGCUpdateHandle;
			CallbackDispatcher.Post(result, call, false, delegate
			{
				updates.Remove(handleNumber);
			});
			if (result.m_eResult == EResult.k_EResultOK)
			{
				ItemInstalled_t installed = new ItemInstalled_t();
				installed.m_unAppID = update.appId;
				installed.m_nPublishedFileId = update.item;
				CallbackDispatcher.Post(installed, SteamAPICall_t.Invalid, true);
			}
			return call;
		}

		private static ulong CopyFolder(string from, string to)
		{
			ulong bytes = 0;
			Directory.CreateDirectory(to);
			foreach (string file in Directory.GetFiles(from))
			{
				File.Copy(file, Path.Combine(to, Path.GetFileName(file)), true);
				bytes += (ulong)new FileInfo(file).Length;
			}
			foreach (string folder in Directory.GetDirectories(from))
			{
				bytes += CopyFolder(folder, Path.Combine(to, Path.GetFileName(folder)));
			}
			return bytes;
		}

		// A submitted update counts as committing until its result is delivered; the files are already in place.
		public static EItemUpdateStatus GetItemUpdateProgress(UGCUpdateHandle_t handle, out ulong punBytesProcessed, out ulong punBytesTotal)
		{
			ItemUpdate update;
			if (updates.TryGetValue(handle.m_UGCUpdateHandle, out update) && update.submitted)
			{
				punBytesProcessed = update.bytesTotal;
				punBytesTotal = update.bytesTotal;
				return EItemUpdateStatus.k_EItemUpdateStatusCommittingChanges;
			}
			punBytesProcessed = 0;
			punBytesTotal = 0;
			return EItemUpdateStatus.k_EItemUpdateStatusInvalid;
		}

		// Every item with a local folder counts as subscribed and installed.
		public static uint GetNumSubscribedItems()
		{
			return (uint)LocalItems().Count;
		}

		public static uint GetSubscribedItems(PublishedFileId_t[] pvecPublishedFileID, uint cMaxEntries)
		{
			List<PublishedFileId_t> items = LocalItems();
			uint count = (uint)Math.Min(Math.Min(items.Count, (long)cMaxEntries), pvecPublishedFileID.Length);
			for (int i = 0; i < count; i++)
			{
				pvecPublishedFileID[i] = items[i];
			}
			return count;
		}

		public static uint GetItemState(PublishedFileId_t nPublishedFileID)
		{
			// Steam can also report states such as downloading, download pending or needs update.
			// Here the only results are subscribed plus installed, or none.
			if (nPublishedFileID != PublishedFileId_t.Invalid && Directory.Exists(ItemFolder(nPublishedFileID)))
			{
				return (uint)(EItemState.k_EItemStateSubscribed | EItemState.k_EItemStateInstalled);
			}
			return (uint)EItemState.k_EItemStateNone;
		}

		public static bool GetItemInstallInfo(PublishedFileId_t nPublishedFileID, out ulong punSizeOnDisk, out string pchFolder, uint cchFolderSize, out uint punTimeStamp)
		{
			punSizeOnDisk = 0;
			pchFolder = "";
			punTimeStamp = 0;
			string folder = ItemFolder(nPublishedFileID);
			if (nPublishedFileID == PublishedFileId_t.Invalid || !Directory.Exists(folder))
			{
				return false;
			}
			foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
			{
				punSizeOnDisk += (ulong)new FileInfo(file).Length;
			}
			pchFolder = folder.Length < cchFolderSize ? folder : folder.Substring(0, (int)Math.Max(0, cchFolderSize - 1));
			// Steam reports the time the item was last updated. Here the folder's last write time
			// takes its place.
			punTimeStamp = (uint)new DateTimeOffset(Directory.GetLastWriteTimeUtc(folder)).ToUnixTimeSeconds();
			return true;
		}
	}
}
