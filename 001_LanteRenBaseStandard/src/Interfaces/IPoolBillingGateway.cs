/*
 * Disposable contract for customer pool billing. It reads transactions by user, by transaction
 * index, by item type or by date range, reads a user's current balance, and inserts a new
 * transaction.
 */
using LanteRen.BaseStandard.Entities;
using System;
using System.Collections.Generic;

namespace LanteRen.BaseStandard.Interfaces
{

    public interface IPoolBillingGateway : IDisposable
	{
		/// <summary>
		/// userId may be null here and in the date range query.
		/// </summary>
		List<CustomerPoolBillingTransaction> GetCustomerPoolTransactions(Guid? userId);
		CustomerPoolBillingTransaction GetCustomerPoolTransactionByTransactionIndex(int poolTransactionIndex);
		List<CustomerPoolBillingTransaction> GetCustomerPoolTransactionsByTransactionItemType(int transactionTypeIndex);
		List<CustomerPoolBillingTransaction> GetCustomerPoolTransactionsByDateInterval(Guid? userId, DateTime fromDate, DateTime toDate);
		/// <summary>
		/// The balance is a nullable decimal, so a caller can get null back instead of a number.
		/// </summary>
		decimal? GetCustomerPoolCurrentBalance(Guid userId);
		bool InsertCustomerPoolTransaction(CustomerPoolBillingTransaction transaction);
	}



}
